/*
 * Tracks which human members play on each of the two sides, in a 2x2 grid of Configuration records
 * indexed by participant and role, plus a parallel grid of current controller ids. A member is set
 * up in two steps: SetHumanControllerConfiguration binds a controller, then JoinSession marks
 * every member of that participant that has a controller as joined. Only joined members count in
 * GetMember, GetController and the counts. Methods that take a side convert it to a participant
 * with side - 1.
 */
using System.Collections.Generic;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Who plays: participant p (0 or 1) is side p + 1, with up to two members (roles 0 and 1),
    /// each bound to a controller. A member counts on its side once the participant joined.
    /// </summary>
    public sealed class GameSession
    {
        public sealed class Configuration
        {
            public int participant_id;
            public int participant_role;
            public int char_slot_id;
            /// <summary>
            /// -1 means no controller; the join checks treat it as unbound.
            /// </summary>
            public int controller_id = -1;
            public string config;
            public bool joined;
        }

        public const int ParticipantCount = 2;
        public const int RoleCount = 2;

        /// <summary>
        /// Indexed [participant, role]; every cell holds a Configuration from construction on, so
        /// lookups never see null.
        /// </summary>
        readonly Configuration[,] configurations = new Configuration[ParticipantCount, RoleCount];
        /// <summary>
        /// Kept apart from the configurations' controller_id and left untouched by joining; -1
        /// means none.
        /// </summary>
        readonly int[,] currentControllers = new int[ParticipantCount, RoleCount];
        public bool VersusOnlineMode;

        public GameSession()
        {
            Reset();
        }

        public void Reset()
        {
            VersusOnlineMode = false;
            ForceNoHumanParticipant();
        }

        public void ForceNoHumanParticipant()
        {
            for (int p = 0; p < ParticipantCount; p++)
                for (int r = 0; r < RoleCount; r++)
                {
                    // New objects replace the old ones, so references returned earlier by
                    // GetConfiguration no longer reach the session. Slots are numbered by
                    // participant, then role: participant 1, role 0 gets slot 2.
                    configurations[p, r] = new Configuration { participant_id = p, participant_role = r, char_slot_id = p * RoleCount + r };
                    currentControllers[p, r] = -1;
                }
        }

        public Configuration GetConfiguration(int participant, int role) => configurations[participant, role];

        /// <summary>
        /// The controller of a joined member, or -1.
        /// </summary>
        public int GetController(int participant, int role)
        {
            var configuration = configurations[participant, role];
            return configuration.joined ? configuration.controller_id : -1;
        }

        /// <summary>
        /// A member can join while its place is free and no joined member uses the controller.
        /// </summary>
        public bool CanJoinConfiguration(int participant, int role, int controllerId)
        {
            if (configurations[participant, role].joined)
                return false;
            foreach (var configuration in configurations)
                if (configuration.joined && controllerId != -1 && configuration.controller_id == controllerId)
                    return false;
            return true;
        }

        public bool SetHumanControllerConfiguration(int participant, int role, int controllerId, string config)
        {
            if (!CanJoinConfiguration(participant, role, controllerId))
                return false;
            var configuration = configurations[participant, role];
            configuration.controller_id = controllerId;
            configuration.config = config;
            return true;
        }

        public void SetCurrentController(int side, int role, int controllerId, int charSlotId)
        {
            // side is 1-based here, unlike participant elsewhere: side 1 writes row 0.
            currentControllers[side - 1, role] = controllerId;
            configurations[side - 1, role].char_slot_id = charSlotId;
        }

        /// <summary>
        /// The participant's members that have a controller join.
        /// </summary>
        public void JoinSession(int participant)
        {
            for (int r = 0; r < RoleCount; r++)
                if (configurations[participant, r].controller_id != -1)
                    configurations[participant, r].joined = true;
        }

        public List<Configuration> GetMember(int participant)
        {
            var list = new List<Configuration>();
            for (int r = 0; r < RoleCount; r++)
                if (configurations[participant, r].joined)
                    list.Add(configurations[participant, r]);
            return list;
        }

        public int GetParticipantCount(int side) => GetMember(side - 1).Count;

        public bool HasMemberOfRole(int role)
        {
            for (int p = 0; p < ParticipantCount; p++)
                if (configurations[p, role].joined)
                    return true;
            return false;
        }

        public int GetHumanCount() => GetMember(0).Count + GetMember(1).Count;

        /// <summary>
        /// Falls back to the current controller of participant 0, role 0, which can itself be -1
        /// when none was set.
        /// </summary>
        public int GetMasterControllerId() => GetController(0, 0) != -1 ? GetController(0, 0) : currentControllers[0, 0];
    }
}
