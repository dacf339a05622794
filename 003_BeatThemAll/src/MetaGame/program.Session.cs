using System;
using CommonLib;
using PlayerFrameInputs_s = BeatThemAll.Gameplay.com_to_meta_game.PlayerFrameInputs_s;

namespace BeatThemAll.MetaGame
{
    public static partial class program
    {
        public static string saveGamePath = "save.dat";
        public static bool gameplaySessionActive;
        public static BeatThemAll.Gameplay.SurvivalCampaign survivalCampaign;

        /// <summary>
        /// The saved game (counted in loaded_save_count), or a new one.
        /// </summary>
        static SaveGame load_save_game()
        {
            try
            {
                if (System.IO.File.Exists(saveGamePath))
                {
                    var save = config_loader.load_file_as_proto_object<SaveGame>(saveGamePath);
                    Helpers.persistent_data.SetInt("loaded_save_count", Helpers.persistent_data.GetInt("loaded_save_count", 0) + 1);
                    return save;
                }
            }
            catch (Exception e)
            {
                Logger.error(e.Message);
            }
            return SaveGame.create_default(Logic.PlayableCharacters.nameById.Length, 4, 6);
        }

        /// <summary>
        /// The platform services the game starts with.
        /// </summary>
        static void initialize_platform_services()
        {
            EOSManager.Boot();
            iOSServices.Init();
            // Survival unlocks once the store reports its SKU purchased or restored.
            iOSServices.PurchaseManager.OnPurchaseComplete = GameCondition.SurvivalRequiresDLCCondition.on_purchase_complete;
            // An accepted Game Center invite carries the lobby to join.
            iOSServices.acceptedJoinLobby = lobbyId => EOSManager.JoinLobby(lobbyId);
            initialize_helpshift();
        }

        /// <summary>
        /// A player's stick (d-pad or left stick, y down) and buttons this frame, from the pad of the same number.
        /// </summary>
        static void fill_player_inputs(ref PlayerFrameInputs_s inputs, int pad)
        {
            ref var s = ref input.pad_state(pad);
            float x = (float)s.analogLeftX + (s.right ? 1 : 0) - (s.left ? 1 : 0), y = (float)s.analogLeftY + (s.down ? 1 : 0) - (s.up ? 1 : 0);
            inputs.StickPushed = x * x + y * y > 0.25f;
            inputs.StickAngleDegrees = (Fix)(System.Math.Atan2(y, x) * 180 / System.Math.PI);
            inputs.Jump = input.is_held(pad, Microsoft.Xna.Framework.Input.Buttons.A);
            inputs.AttackX = input.is_held(pad, Microsoft.Xna.Framework.Input.Buttons.X);
            inputs.AttackY = input.is_held(pad, Microsoft.Xna.Framework.Input.Buttons.Y);
            inputs.PickupThrow = input.is_held(pad, Microsoft.Xna.Framework.Input.Buttons.B);
            inputs.BackAttack = input.is_held(pad, Microsoft.Xna.Framework.Input.Buttons.LeftShoulder);
        }
    }
}
