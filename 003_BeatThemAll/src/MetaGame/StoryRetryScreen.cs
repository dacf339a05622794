/*
 * A two-entry menu. Its first entry releases the screen and asks the current game mode to retry.
 * Its second entry, like the Back and B buttons, goes through back(). on_cancel asks the game mode
 * to quit.
 */
using BeatThemAll.Gameplay;
using CommonLib;
using CommonLib.BinarySerializationAttributes;
using CommonLib.Collections;
using CommonLib.Coordinates;
using CommonLib.EventArgs;
using CommonLib.Exceptions;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using TouchPanel = Microsoft.Xna.Framework.Input.Touch.TouchPanel;

namespace BeatThemAll.MetaGame
{
    internal sealed class StoryRetryScreen : MenuScreen
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StoryRetryScreen(bool value)
        {
            // The choices: retry the level, or quit to the title.
            menu.entryList.Add(new MenuEntry("retry") { selectedAction = on_first_entry_selected });
            // The order of these Adds sets the indices the input code wraps over: 0 is retry and 1
            // is quit.
            menu.entryList.Add(new MenuEntry("quit") { selectedAction = on_second_entry_selected });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void handle_input()
        {
            // Up and down move between the choices, Start or A takes one, Back or B quits.
            int count = menu.entryList.Count;
            // Adding count before the % keeps the index non-negative: at entry 0 with two entries,
            // up gives (0+2-1)%2 = 1, the last entry. The else-if chain acts on one button per
            // call, in this order of priority, and select always receives controller id 0.
            if (Helpers.input.ButtonPressed(Buttons.DPadUp))
                currentMenuEntryId = (currentMenuEntryId + count - 1) % count;
            else if (Helpers.input.ButtonPressed(Buttons.DPadDown))
                currentMenuEntryId = (currentMenuEntryId + 1) % count;
            else if (Helpers.input.ButtonPressed(Buttons.Start) || Helpers.input.ButtonPressed(Buttons.A))
                menu.entryList[currentMenuEntryId].select(0);
            else if (Helpers.input.ButtonPressed(Buttons.Back) || Helpers.input.ButtonPressed(Buttons.B))
                back();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void on_cancel()
        {
            // The null-conditional makes this a no-op when no game mode is set.
            HighLevelGameState.current.gameMode?.quit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_first_entry_selected(int controllerId)
        {
            // The screen is released before retry is requested; with no game mode set, only the
            // release happens.
            release();
            HighLevelGameState.current.gameMode?.retry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_second_entry_selected(int controllerId)
        {
            // This takes the same path as Back or B, so the quit entry and the cancel buttons
            // behave alike.
            back();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_third_entry_selected(int controllerId)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void on_fourth_entry_selected(int controllerId)
        {
        }
    }
}
