/*
 * The survival results screen. It holds a SurvivalResult, a Payload of per-character progression
 * and unlocks, a reward list, and a StepsEnum step with a step time. Two nested screens belong to
 * it: MoveUnlockScreen, for one reward and one move on one playable character, and NewEnemyPopup,
 * a message box that carries the same result, payload and scroll fields. The static
 * update_encounter_panel takes a panel, a result, a payload and a height, and receives the scroll
 * by ref, so whichever screen calls it can pass its own scroll field.
 */
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using BeatThemAll.Gameplay;
using BeatThemAll.MetaGame;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    internal sealed class SurvivalResultScreen : GameScreen
    {
        public sealed class Payload
        {
            /// <summary>
            /// These are keyed by playable character id: one dictionary holds progression before,
            /// one holds progression after, and one holds the lists of alternate moves unlocked.
            /// </summary>
            public Dictionary<int, int> previousProgressionByPlayableCharacterId;
            public Dictionary<int, int> progressionByPlayableCharacterId;
            public Dictionary<int, List<AlternateMoveEnum>> unlockedAlternateMoveListByPlayableCharacterId;
            public List<string> newCharacterKilledPathList;
        }

        Payload payload;
        public sealed class MoveUnlockScreen : GameScreen
        {
            public SurvivalReward reward;
            public AlternateMoveEnum unlockedMove;
            public int playableCharacterId;
            int timer;
            bool firstFrame;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public MoveUnlockScreen()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public sealed override void update_gui()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public sealed override void handle_input()
            {
            }
        }

        public sealed class NewEnemyPopup : MessageBoxScreen
        {
            public SurvivalResult result;
            public Payload payload;
            float listScroll;
            float scrollHeight;
            float listScrollSpd;
            bool autoScroll;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public sealed override void update_gui()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public sealed override void handle_input()
            {
            }
        }

        public SurvivalResult result;
        bool waitingForOtherPlayers;
        bool autoScroll;
        float listScroll;
        float scrollHeight;
        float listScrollSpd;
        StepsEnum step;
        int stepTime;
        int playerId;
        bool waitBeforeExit;
        bool isNewRecord;
        List<SurvivalReward> rewardList;

        /// <summary>
        /// The enum is private, so only code inside SurvivalResultScreen can name these steps.
        /// </summary>
        enum StepsEnum
        {
            normal,
            rewards,
            bar,
            wait,
            exit,
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurvivalResultScreen()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update_gui()
        {
        }

        /// <summary>
        /// flag defaults to false. Because scroll is passed by ref, a caller passes a field such as
        /// listScroll, and any write made to the parameter lands in that field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void update_encounter_panel(GuiNodeInstance panel, SurvivalResult survivalResult, Payload resultPayload, float height, ref float scroll, bool flag = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
        }
    }
}
