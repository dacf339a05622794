using System.Collections.Generic;
using CommonLib;

namespace BeatThemAll.Gameplay
{
	public sealed partial class GameDrawer
	{
		/// <summary>Camera of the frame being drawn.</summary>
		Camera camera;

		/// <summary>Top-left corner of the view being drawn, in level units: the lists are drawn relative to it.</summary>
		public static Vec2 ViewTopLeft;

		/// <summary>The draw lists, back to front.</summary>
		IEnumerable<List<ISortedDrawable>> RenderableLists
		{
			get
			{
				yield return underlayRenderableList;
				yield return behindGroundRenderableList;
				yield return groundRenderableList;
				yield return reflectionRenderableList;
				yield return gameplayPlaneRenderableList;
				yield return ambianceRenderableList;
				yield return overlayRenderableList;
			}
		}

		/// <summary>No sound is played while silent.</summary>
		public bool SilentMode { get; set; }

		/// <summary>Hits and damage of the combo running, shown by the HUD.</summary>
		public int combo_hit_count;
		public int combo_total_damages;

		public void on_combo_increased()
		{
			++combo_hit_count;
		}

		/// <summary>The combo running ends: its hits become the last combo's.</summary>
		public void on_combo_broken()
		{
			lastComboHitCount = combo_hit_count;
			combo_hit_count = 0;
			combo_total_damages = 0;
		}

		/// <summary>A finished combo's total: kept as the last one, and as the best when it beats it.</summary>
		public void on_combo_total_bonus(int totalDamages, string label, string bonusLabel)
		{
			lastComboTotalDamages = totalDamages;
			lastComboLabel = label;
			if (totalDamages > bestComboDamages)
				bestComboDamages = totalDamages;
		}

		/// <summary>Full-screen effects playing.</summary>
		public int FullScreenEffectCount => effectList.Count;

		List<ISortedDrawable> layer_list(RenderLayerEnum layer)
		{
			switch (layer)
			{
				case RenderLayerEnum.underlay: return underlayRenderableList;
				case RenderLayerEnum.behindGround: return behindGroundRenderableList;
				case RenderLayerEnum.ground: return groundRenderableList;
				case RenderLayerEnum.overlay: return overlayRenderableList;
				default: return gameplayPlaneRenderableList;
			}
		}
	}
}
