/*
 * State with a tagged timer starting at zero; its update and hit-box overrides are empty.
 */
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(10)]
	public sealed class Disapear : CharacterState
	{
		[Tag(1)] 
		public int timer = 0;

		public sealed override void Update()
		{
		}

		public sealed override void UpdateHitBox()
		{
		}
	}
}
