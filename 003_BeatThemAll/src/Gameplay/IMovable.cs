using CommonLib;

namespace BeatThemAll.Gameplay
{
    /// <summary>
    /// An object facing a direction: -1 left, 1 right.
    /// </summary>
    public interface IMovable
    {
        Fix direction { get; }
    }

    /// <summary>
    /// An owner that runs the functions of its sprite's animation frames itself.
    /// </summary>
    public interface ISpawnable
    {
        void execute_function(FunctionData function, AssetRef_s<AnimatedSpriteData> spriteRef);
    }

    /// <summary>
    /// The ground of the level: a position is in a regular cell inside the level's bounds (when set),
    /// outside of them it is out of the world.
    /// </summary>
    public sealed class GameplayPlane
    {
        public static GameplayPlane Instance = new GameplayPlane();

        public struct Cell_s
        {
            public bool is_regular;
        }

        public bool hasBounds;
        public FixBoundingBox2d_s bounds;

        public Cell_s cellTypeFromWorldPos(FixVec3 position, bool includeBorders)
        {
            return new Cell_s { is_regular = !hasBounds || bounds.contains(new FixVec2(position.x, position.y)) };
        }
    }
}
