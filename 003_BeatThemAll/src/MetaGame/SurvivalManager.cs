/*
 * Keeps survival meta-game state in static fields: per-avatar challenge records, ticket counts by
 * side and by player, feature flags, tips and weapon factors. Challenge records are created on
 * first lookup by GetChallengeState, so fail counts, acceptance and continue prices all read the
 * same shared object for an (avatar, challenge) pair. RefreshData only increments a counter.
 */
using System;
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Survival tickets, challenges, tips and unlocked weapon factors, for the survival menus.
    /// </summary>
    public static class SurvivalManager
    {
        public sealed class ChallengeState
        {
            /// <summary>
            /// The level reached in the challenge, -1 while it was never played.
            /// </summary>
            public int level = -1;
            public int failCount;
            public bool accepted;
        }

        public struct Mask
        {
            public int bits;
            public bool IsEmpty => bits == 0;
        }

        /// <summary>
        /// Weapon factors unlocked in survival, refreshed by RefreshData.
        /// </summary>
        public static class Factors
        {
            public static float WeaponUseRangeValue = 720f;
            public static Mask WeaponResistanceMask;
        }

        /// <summary>
        /// Keyed by (avatar, challengeId); GetChallengeState adds an entry the first time a pair is
        /// looked up.
        /// </summary>
        public static Dictionary<(int, int), ChallengeState> challengeStateByAvatarAndId = new Dictionary<(int, int), ChallengeState>();
        /// <summary>
        /// Indexed by side with no bounds check, so a side outside 0 to 2 throws; AcceptChallenge
        /// reads side 1.
        /// </summary>
        public static int[] ticketCountBySide = { 0, 10, 10 };
        public static Dictionary<int, int> ticketCountByPlayer = new Dictionary<int, int>();
        public static bool totalGameBonus;
        public static bool rookieDay;
        public static bool humanPlayerCanUseAllTickets;
        public static string[] tipList = { "Tip1", "Tip2", "Tip3" };
        public static int currentTipId;
        public static int refreshCount;

        public static bool PlayerHasTotalGameBonus() => totalGameBonus;

        public static ChallengeState GetChallengeState(int avatar, int challengeId)
        {
            // A missing pair gets a fresh state (level -1, no failures, not accepted), stored
            // before returning so later calls share that instance and its changes.
            if (!challengeStateByAvatarAndId.TryGetValue((avatar, challengeId), out var state))
                challengeStateByAvatarAndId[(avatar, challengeId)] = state = new ChallengeState();
            return state;
        }

        public static int GetChallengeFailCount(int avatar, int challengeId) => GetChallengeState(avatar, challengeId).failCount;

        /// <summary>
        /// Accepts the challenge when a ticket is left on side 1.
        /// </summary>
        public static bool AcceptChallenge(int avatar, int challengeId)
        {
            var state = GetChallengeState(avatar, challengeId);
            // The flag is overwritten on every call, so an earlier acceptance turns false once
            // side 1 has no tickets; no ticket is spent here.
            state.accepted = GetTicketCount(1) > 0;
            return state.accepted;
        }

        public static List<int> GetPlayableIdList()
        {
            var list = new List<int>();
            var save = program.saveGame;
            // Yields the indices 0 to Length-1 of the save's playable info array, not values read
            // from it; with no save or no array the list is empty.
            for (int i = 0; save?.playableInfoByPlayableId != null && i < save.playableInfoByPlayableId.Length; i++)
                list.Add(i);
            return list;
        }

        public static void RefreshData()
        {
            refreshCount++;
        }

        public static string[] GetTipList() => tipList;
        public static int GetCurrentTipId() => currentTipId;
        public static int GetTicketCount(int side) => ticketCountBySide[side];
        /// <summary>
        /// A player with no entry counts as having zero tickets.
        /// </summary>
        public static int GetPlayerTicketCount(int player) => ticketCountByPlayer.TryGetValue(player, out int count) ? count : 0;
        public static bool IsRookieDay() => rookieDay;
        public static bool HumanPlayerCanUseAllTickets() => humanPlayerCanUseAllTickets;

        /// <summary>
        /// Coins to continue: 10 more for each failure of the challenge.
        /// </summary>
        public static int GetContinuePrice(int avatar, int challengeId) => 10 * (1 + GetChallengeFailCount(avatar, challengeId));
    }
}
