using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    /// <summary>
    /// What the game modes read of a level: its objective, music, the level after it, its intro
    /// cutscene and victory poses.
    /// </summary>
    public sealed partial class LevelData
    {
        public sealed class Objective
        {
            public int id;
        }

        public Objective objective = new Objective();
        public int musicTrackId;
        public int nextStageId = -1;
        public int nextLevelId;
        public CutsceneConfiguration.Id introCutscene;
        public LevelVictoryPoseData levelVictoryPosesData;
        public object boss;

        public void get_next_stage(out int stageId, out int levelId)
        {
            stageId = nextStageId;
            levelId = nextLevelId;
        }

        public CutsceneConfiguration.Id get_introCutsceneConfig(out Cutscene.LevelIntroData data)
        {
            data = new Cutscene.LevelIntroData { levelId = nextLevelId };
            return introCutscene;
        }
    }
}
