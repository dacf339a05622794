/*
 * Base for ground hit states; BeginHitState and Update have empty bodies.
 */
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(9)]
	public class GroundHitState : CharacterState
	{
		public void BeginHitState()
		{
		}

		public override void Update()
		{
		}
	}
}
