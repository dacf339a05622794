using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The services the menu screens reach: session, input, persistent data, menu screens, timer,
    /// player data and widget animations.
    /// </summary>
    public static class Helpers
    {
        public static GameSession session = new GameSession();
        public static InputState input = new InputState();
        public static PersistentData persistent_data = new PersistentData();
        public static MenuManager menu_manager = new MenuManager();
        public static GameTimer game_timer = new GameTimer();
        public static AnimatedWidgetsManager animated_widgets_manager = new AnimatedWidgetsManager();
        public static ControllerIconManager controller_icon_manager = new ControllerIconManager();
        public static PlayerDataset player_dataset = new PlayerDataset();
        public static ActionManager action_manager = new ActionManager();
        public static PlayerProfile player_profile = new PlayerProfile();
        public static bool is_demo;
        public static int session_player_id;

        public static BeatThemAllGame game => BeatThemAllGame.instance;

        /// <summary>
        /// True on a device whose touch panel is connected.
        /// </summary>
        public static bool is_multitouch_device;

        public static bool is_touch_down() => MetaGame.input.touchDown;

        public static bool is_touch_moved() => MetaGame.input.touchMoved;
    }

    /// <summary>
    /// Values kept between runs of the game, saved with the configuration.
    /// </summary>
    public sealed class PersistentData
    {
        public Dictionary<string, int> intByKey = new Dictionary<string, int>();

        public int GetInt(string key, int defaultValue) => intByKey.TryGetValue(key, out int value) ? value : defaultValue;
        public void SetInt(string key, int value) => intByKey[key] = value;
        public bool GetBool(string key, bool defaultValue) => GetInt(key, defaultValue ? 1 : 0) != 0;
        public void SetBool(string key, bool value) => SetInt(key, value ? 1 : 0);
    }

    /// <summary>
    /// The time of the frame being run.
    /// </summary>
    public sealed class GameTimer
    {
        public float DeltaSecond = 1f / 60f;
    }

    /// <summary>
    /// The local players: their avatars, character slots and keyboard mode.
    /// </summary>
    public sealed class PlayerDataset
    {
        public sealed class Player
        {
            public int char_slot_id;
        }

        public Player CurrentPlayer = new Player();
        public bool keyboardMode;
        readonly int[] charSlotIdByPlayer = { 0, 1, 2, 3 };

        public int GetAvatar(int player) => player;
        public void SetKeyboardMode(bool value) => keyboardMode = value;
        public int GetCurrentCharacterSlotId(int player) => charSlotIdByPlayer[player];

        public void SetCurrentPlayer(int player, int charSlotId)
        {
            charSlotIdByPlayer[player] = charSlotId;
            if (player == 0)
                CurrentPlayer.char_slot_id = charSlotId;
        }
    }

    /// <summary>
    /// Widget lookup and conditions for the screens' animations.
    /// </summary>
    public sealed class ActionManager
    {
        public Func<bool> AssertCondition(Func<bool> condition) => condition;

        /// <summary>
        /// The top screen's widget of that name, or null.
        /// </summary>
        public Widget GetWidget(string name) => (ScreenManager.S?.currentScreen as Screen)?.gui.find(name);
    }

    public sealed class PlayerProfile
    {
        public string onlineName = "Player";

        public string GetOnlineName() => onlineName;
    }

    /// <summary>
    /// The kind of controller the prompts show: 0 is keyboard, 1 is gamepad.
    /// </summary>
    public sealed class ControllerIconManager
    {
        public bool silenced;

        public int GetActiveControllerType() => input.lastPressInputDeviceKind == InputDeviceKind.gamepad ? 1 : 0;

        public bool IsActiveControllerSilenced() => silenced;
    }

    public static class AvatarManager
    {
        public static Color GetControllerRichTextColor() => Color.White;
    }

    public static class ProfileManager
    {
        /// <summary>
        /// Character slots the avatar approval skips.
        /// </summary>
        public static class AvatarApproveManager
        {
            public static HashSet<int> ignoredCharSlots = new HashSet<int>();

            public static void ResetStates() => ignoredCharSlots.Clear();

            public static void SetIgnoreCharSlot(int charSlotId, bool ignore)
            {
                if (ignore)
                    ignoredCharSlots.Add(charSlotId);
                else
                    ignoredCharSlots.Remove(charSlotId);
            }
        }

        /// <summary>
        /// Writes fmt with %1, %2 ... replaced by the arguments.
        /// </summary>
        public static void WriteToLog(string fmt, params string[] args)
        {
            for (int i = 0; i < args.Length; i++)
                fmt = fmt.Replace("%" + (i + 1), args[i]);
            Logger.info(fmt);
        }
    }

    /// <summary>
    /// A menu action bound to a key.
    /// </summary>
    public sealed class Mapping
    {
        public enum ID { MENU_START, MENU_BACK }

        public ID id;
        public string key;

        public static readonly Mapping[] Default = { new Mapping { id = ID.MENU_START, key = "P" }, new Mapping { id = ID.MENU_BACK, key = "O" } };
    }

    public static class ControlsManager
    {
        /// <summary>
        /// The prompt naming the key of a menu action.
        /// </summary>
        public static string GetMappingText(Mapping[] mappings, Mapping.ID id, bool silenced)
        {
            foreach (var mapping in mappings)
                if (mapping.id == id)
                    return silenced ? "" : "[" + mapping.key + "]";
            return "";
        }
    }
}
