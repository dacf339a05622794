using System.Collections.Generic;
using BeatThemAll.GameGraphics;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	/// <summary>
	/// What gameplay hands the view through GameGraphics.com.
	/// </summary>
	public sealed partial class GameDrawer
	{
		public List<GraphicsAffector_s> graphicsAffectorList = new List<GraphicsAffector_s>();
		/// <summary>Where characters hit a wall, for the impact effects.</summary>
		public List<Vec3> wallHitList = new List<Vec3>();

		public void AffectGraphics(ref GraphicsAffector_s a)
		{
			graphicsAffectorList.Add(a);
		}

		public void character_hits_wall(ref Vec3 position)
		{
			wallHitList.Add(position);
		}

		/// <summary>
		/// A score increase becomes a HUD event of the player, with its combo level.
		/// </summary>
		public void on_score_increased(int playerId, int amount, ScoreIncreaseReasonEnum reason, int comboLevel)
		{
			_guiEventList.Add(new UiEvent_s { self = (uint)playerId, amount = amount, continueIndic = comboLevel });
		}
	}
}
