/*
 * Character state whose BeginState and Update overrides have empty bodies, so it adds no
 * behaviour.
 */
using System;
using Microsoft.Xna.Framework;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	[Tag(18)]
	public sealed class AirLightHit : CharacterState
	{
		public sealed override void BeginState(Type stateType, ChangeStateMessageEnum message)
		{
		}

		public sealed override void Update()
		{
		}
	}
}
