using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// Button queries for the menus over the pads input.update polls (the keyboard is pad 0).
    /// Controller ids 0 to 3 are pads; -1 means any controller.
    /// </summary>
    public class InputState
    {
        /// <summary>
        /// One controller as the menus see it.
        /// </summary>
        public sealed class ControllerSlot
        {
            public int controllerId;
        }

        readonly Dictionary<int, ControllerSlot> slotById = new Dictionary<int, ControllerSlot>();

        public virtual bool ControllerPressed(Buttons button, int controllerId)
        {
            if (controllerId == -1)
                return ButtonPressed(button);
            return controllerId >= 0 && controllerId < input.PadCount && input.is_pressed(controllerId, button);
        }

        public virtual bool ButtonPressed(Buttons button)
        {
            for (int pad = 0; pad < input.PadCount; pad++)
                if (input.is_pressed(pad, button))
                    return true;
            return false;
        }

        /// <summary>
        /// The first pad that pressed button this frame, or -1.
        /// </summary>
        public int GetFirstControllerPressing(Buttons button)
        {
            for (int pad = 0; pad < input.PadCount; pad++)
                if (input.is_pressed(pad, button))
                    return pad;
            return -1;
        }

        /// <summary>
        /// The same slot object for the same controller id; null for no controller (-1).
        /// </summary>
        public ControllerSlot GetControllerPtr(int controllerId)
        {
            if (controllerId == -1)
                return null;
            if (!slotById.TryGetValue(controllerId, out var slot))
                slotById[controllerId] = slot = new ControllerSlot { controllerId = controllerId };
            return slot;
        }

        public bool AnyHeldpadButtonPressed
        {
            get
            {
                for (int pad = 0; pad < input.PadCount; pad++)
                    foreach (var button in new[] { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Start, Buttons.Back })
                        if (input.is_held(pad, button))
                            return true;
                return false;
            }
        }

        /// <summary>
        /// The visible widget of the top screen under a touch that went down this frame, or null.
        /// </summary>
        public Widget GetFirstTouchedButtonDown()
        {
            if (!input.touchDown || !(ScreenManager.S?.currentScreen is Screen screen))
                return null;
            foreach (var position in input.Touches)
                foreach (var widget in screen.gui.widgets)
                    if (widget.visible && widget.bounds.Contains((int)position.x, (int)position.y))
                        return widget;
            return null;
        }
    }

    /// <summary>
    /// Menu actions of one player's pad.
    /// </summary>
    public static class InputCM
    {
        public static bool actionPressed(int player, ActionEnum action)
        {
            switch (action)
            {
                case ActionEnum.cancel:
                    return input.is_pressed(player, Buttons.B) || input.is_pressed(player, Buttons.Back);
                case ActionEnum.Select:
                    return input.is_pressed(player, Buttons.A) || input.is_pressed(player, Buttons.Start);
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// The mouse cursor of the game window.
    /// </summary>
    public sealed class Mouse
    {
        public static readonly Mouse instance = new Mouse();

        public bool isVisible
        {
            get => BeatThemAllGame.instance == null || BeatThemAllGame.instance.IsMouseVisible;
            set
            {
                if (BeatThemAllGame.instance != null)
                    BeatThemAllGame.instance.IsMouseVisible = value;
            }
        }
    }
}
