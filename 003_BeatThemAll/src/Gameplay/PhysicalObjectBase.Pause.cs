namespace BeatThemAll.Gameplay
{
    public partial class PhysicalObjectBase
    {
        /// <summary>
        /// How many pauses hold this object; above 0 it is paused and plays no feedback unless
        /// UpdateWhenFreeze.
        /// </summary>
        public int PauseLevel;
    }
}
