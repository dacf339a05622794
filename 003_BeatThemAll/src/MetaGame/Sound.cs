/*
 * Builds audio event names from menu sound ids and from numeric effect ids and posts them, keeping
 * a record of what was requested.
 */
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The menu sounds.
    /// </summary>
    public static class Sound
    {
        /// <summary>A number in [0, 1) for visual randomness (particles).</summary>
        public static float random_float() => System.Random.Shared.NextSingle();

        public enum Id
        {
            NONE,
            POP_SCREEN,
            DISPLAY_SCREEN,
            HIDE_SCREEN,
            MENU_NAVIGATION,
            MENU_SELECT,
            MENU_SWITCH,
        }

        public sealed class Manager
        {
            static readonly Manager instance = new Manager();
            public List<Id> requestedList = new List<Id>();

            public static Manager current() => instance;

            public void request_sound(Id sound_id, int sound_volume = 10)
            {
                requestedList.Add(sound_id);
                // The event name is menu_ plus the lowercased id name, so MENU_SELECT posts
                // menu_menu_select.
                audio.post_event("menu_" + sound_id.ToString().ToLowerInvariant());
            }
        }
    }
}

namespace BeatThemAll
{
    /// <summary>
    /// Sound effects by number (menus) or by name (gameplay).
    /// </summary>
    public sealed class SoundManager
    {
        public static SoundManager S = new SoundManager();
        public int lastSoundEffect = -1;

        public void playSoundEffect(int id, int player)
        {
            lastSoundEffect = id;
            // A numeric id posts sfx_ plus the number, so 12 posts sfx_12, and the id is also kept
            // in lastSoundEffect.
            audio.post_event("sfx_" + id);
        }
    }
}
