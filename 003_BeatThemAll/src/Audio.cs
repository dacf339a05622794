/*
 * Wraps the sound engine in a static API. The music-manager state is tracked as a string, and each
 * change is logged to the console. Survival music switches that state between "Survival" and
 * "Menus". Event posting and on/off event states go to AkSoundEngine. eventStateList mirrors which
 * event states are currently on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BeatThemAll.Gameplay;

using CommonLib;

namespace BeatThemAll
{
    public static class audio
    {
        private static readonly List<uint> lastActiveObjectUidList = new List<uint>();
        private static readonly List<uint> activeObjectUidList = new List<uint>();

        /// <summary>
        /// Holds one entry per state that is currently on, because set_event_state checks Contains
        /// before adding.
        /// </summary>
        private static List<string> eventStateList = new List<string>();

        public static string playerHoldWeaponEvent;
        
        private static string currentMusicManagerState;
        private static string currentStateGroup, currentStateName, previousStateName;
        public static bool musicSyncEntryReceived;

        /// <summary>
        /// Stays true only between a play_survival_music call and the next stop_survival_music
        /// call. A stop without a prior play leaves the music state alone, so a "Menus" switch
        /// cannot override some other state.
        /// </summary>
        private static bool wasSurvivalMusic;

        public static void play_survival_music()
        {
            wasSurvivalMusic = true;
            audio.set_music_manager_state("Survival");
        }

        public static void stop_survival_music()
        {
            if (wasSurvivalMusic)
            {
                wasSurvivalMusic = false;
                audio.set_music_manager_state("Menus");
            }
        }

        private static Dictionary<string, string[]> splitByString = new Dictionary<string, string[]> { { "_", new string[] { "_" } } };

        /// <summary>
        /// Moves to "Frontend" and logs only on a real change, so repeated calls print nothing. On
        /// the first call the field is null, so the log shows an empty "from" value.
        /// </summary>
        public static void initialize()
        {
            if(currentMusicManagerState != "Frontend")
            {
                Console.WriteLine($"audio.initialize currentMusicManagerState {currentMusicManagerState}");
                currentMusicManagerState = "Frontend";
            }
        }
        
        public static void flush()
        {
        }

        /// <summary>
        /// Clears the state to "" and logs only when it is not already "". A null state, as before
        /// initialize, still counts as different and is logged.
        /// </summary>
        public static void destroy()
        {
            if(currentMusicManagerState != "")
            {
                Console.WriteLine($"audio.destroy currentMusicManagerState {currentMusicManagerState}");
                currentMusicManagerState = "";
            }
        }

        /// <summary>
        /// With forceUpdate true the log line is written even when stateName equals the current
        /// state.
        /// </summary>
        public static void set_music_manager_state(string stateName, bool forceUpdate = false, bool updateEntireMService = true)
        {
            if(forceUpdate || currentMusicManagerState != stateName)
            {
                Console.WriteLine($"audio.set_music_manager_state from:{currentMusicManagerState} to:{stateName}");
                currentMusicManagerState = stateName;
            }
        }

        public static void set_state_group_state(string stateGroupName, string stateName, bool forceUpdate = true)
        {
            if (forceUpdate || currentStateGroup != stateGroupName)
                currentStateGroup = stateGroupName;
            else
                currentStateName = stateName;

            previousStateName = currentStateName;
        }

        public static void set_state_group_state(string stateGroupName, bool forceUpdate = true)
        {
        }

        public static void set_listener_position(Vec3 listenerPos)
        {
        }

        public static void register_object(PhysicalObjectBase physicalObject)
        {
        }

        /// <summary>
        /// Null names are dropped here. Every other name is posted with Vec3.invalid, meaning no
        /// position.
        /// </summary>
        public static void post_event(string eventName)
        {
            if (eventName != null)
                do_not_use_directly_post_event(eventName, Vec3.invalid);
        }
        
        public static void do_not_use_directly_post_event(string eventName, Vec3 position)
        {
            AkSoundEngine.PostEvent(eventName, 0);
        }

        public static void do_not_use_directly_post_event(string eventName, PhysicalObjectBase objectRef)
        {
            if (eventName != null)
                do_not_use_directly_post_event(eventName, objectRef ? objectRef.Position3 : Vec3.invalid);
        }

        public static void set_event_state(string stateName, bool isActive)
        {
            // The list holds the states currently active; the middleware gets "On" or "Off".
            if (isActive && !eventStateList.Contains(stateName))
                eventStateList.Add(stateName);
            else if (!isActive)
                eventStateList.Remove(stateName);
            // SetState is sent on every call, even when the list did not change. Adding a state
            // twice or removing an absent one only resends the same value.
            AkSoundEngine.SetState(stateName, isActive ? "On" : "Off");
        }

        public static void set_object_position(uint uid, Vec3 finalPosition)
        {
        }

        public static void set_rtpc(string parameterName, float value)
        {
        }

        public static void update()
        {
        }
    }
}
