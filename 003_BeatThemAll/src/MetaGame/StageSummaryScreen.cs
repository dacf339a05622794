/*
 * Shows the end-of-stage results and counts the displayed total up to the real one. The
 * constructor snapshots the scores into payload; update_gui moves displayedPayload's total toward
 * that target and advances currentStep every 30 frames. handle_input lets Start or A cut the count
 * short, and a later press closes the screen.
 */
using CommonLib.BinarySerializationAttributes;
using CommonLib;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Security;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using BeatThemAll.Gameplay;
using static BeatThemAll.Gameplay.SurvivalReward;

namespace BeatThemAll.MetaGame
{
    public sealed class StageSummaryScreen : GameScreen
    {

        /// <summary>
        /// One shape serves both the target values (payload) and what is on screen
        /// (displayedPayload).
        /// </summary>
        public sealed class Payload
        {
            public sealed class PlayerResult
            {
                public CommonLib.AssetRef_s<CharacterData> character;
                public float baseScore;
                public float life;
                public float continues;
                public float stars;
                public float timeBonus;
                public float lifeBonus;
                public float starBonus;
                public float score;
                public float extraContinuesGained;
                public bool displayExtraContinue;
                public float rankAmongPlayers;
                public bool noDamage;
            }

            public float totalScore;
            public float totalTime;
            public float scoreMultiplier;
            public int totalRank;
            public List<PlayerResult> playerResultList;
            public int unlockedPackId;
            public float previousXp;
            public int xpBonusScore;
            public int xpBonusNewRank;
            public int xpBonusNewCharacter;
            public List<int> xpBonusNewRankList;
            public string xpBonusNewCharacterId;
        }

        /// <summary>
        /// update_gui walks these steps in declared order with currentStep++ and stops only at
        /// finished, so finished must stay last. Eleven steps of 30 frames take 330 frames to get
        /// there from introAndTime.
        /// </summary>
        public enum StepEnum
        {
            introAndTime,
            timeBonus,
            lifeBonus,
            starBonus,
            playerNewLife,
            playerScore,
            totalScore,
            rank,
            xpUp,
            xpUpWait,
            unlock,

            finished,
        }
        /// <summary>
        /// Counts the frames spent in the current step; it goes back to 0 each time the step
        /// advances.
        /// </summary>
        int timer;
        internal Payload payload;
        public Payload displayedPayload;
        public StepEnum currentStep;
        int currentPlayerScoreRank;
        GuiNodeInstance skipGuiInstance;
        int guiSkipTimer;
        int animateSoundPlayedTime;
        bool waitingForOtherPlayers;
        readonly bool isArcadeNotLastStage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clear_menu_actions()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StageSummaryScreen()
        {
            // The results as the HUD holds them now, one per player. The displayed total counts up
            // from zero.
            var gameMode = HighLevelGameState.current.gameMode;
            // This is true only when a game mode is set, the mode is arcade, and this isn't the
            // last arcade stage. A null mode gives false rather than throwing.
            isArcadeNotLastStage = gameMode != null && gameMode.IsArcade && !gameMode.IsArcadeLastStage;
            payload = new Payload { totalScore = GameHud.total_score, scoreMultiplier = 1, playerResultList = new List<Payload.PlayerResult>() };
            foreach (var player in Logic.GameEngine.current().get_player_list())
                payload.playerResultList.Add(new Payload.PlayerResult { baseScore = player.get_player_data().score, score = player.get_player_data().score });
            // The player list is the same List object as payload's, not a copy, so per-player
            // results appear at their final values; only the total animates.
            displayedPayload = new Payload { scoreMultiplier = 1, playerResultList = payload.playerResultList };
        }

        /// <summary>
        /// For example, a target of 250 starting from 0 steps by 25 and lands in 10 calls, and a
        /// target of 5 steps by 1 in 5 calls. A current value already above the target snaps down
        /// to it in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void animate_score(ref float current, float target)
        {
            // A tenth of the target (at least 1) per call, never past it.
            current = System.Math.Min(target, current + System.Math.Max(1f, target / 10f));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
            // Start or A first skips the count; once finished, it leaves the summary for what
            // follows it in the game mode.
            if (!Helpers.input.ButtonPressed(Buttons.Start) && !Helpers.input.ButtonPressed(Buttons.A))
                return;
            if (currentStep != StepEnum.finished)
            {
                // The total has to be snapped before the step is marked finished, because
                // update_gui stops animating at finished and would otherwise leave it part way.
                displayedPayload.totalScore = payload.totalScore;
                currentStep = StepEnum.finished;
                // Returning here keeps the skipping press from also closing the screen.
                return;
            }
            // The screen is removed first. For a mode that isn't ChallengeOrCampaign, or a null
            // mode, the as-cast yields null and nothing more happens.
            remove_self();
            (HighLevelGameState.current.gameMode as GameMode.ChallengeOrCampaign)?.summary_end_transition();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void update_gui()
        {
            // Each step lasts 30 frames while the total counts up, until finished.
            base.update_gui();
            if (currentStep == StepEnum.finished)
                return;
            animate_score(ref displayedPayload.totalScore, payload.totalScore);
            // From 0, any non-negative total is reached in about ten calls, well inside this first
            // 30-frame step.
            if (++timer >= 30)
            {
                timer = 0;
                currentStep++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void draw()
        {
        }
    }
}
