/*
 * Defines popup screens that show a message over the screen beneath; the error variant shows its
 * action as a caption and its message as rich text, then releases itself on a confirm or Back
 * press.
 */
namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// A modal box drawn over the screen below it.
    /// </summary>
    public class MessageBoxScreen : Screen
    {
        public string message;

        public MessageBoxScreen()
        {
            // Marks the screen as a popup so the screen beneath stays in place.
            isPopup = true;
            // When main.Globals is null, the GUI reference falls back to its default value.
            guiDataRef = main.Globals?.messageBoxScreenGui ?? default;
        }
    }

    /// <summary>
    /// An error box: shows the message and closes on its button, or on Back.
    /// </summary>
    public sealed class ErrorMessageBoxScreen : MessageBoxScreen
    {
        public sealed class ButtonInfo
        {
            public GameScreen owner;

            public ButtonInfo(GameScreen owner)
            {
                this.owner = owner;
            }
        }

        public string action;
        public GameScreen owner;
        public ButtonInfo button;
        public int style;

        public ErrorMessageBoxScreen(GameScreen owner, string action, string message, ButtonInfo button, int style)
        {
            this.owner = owner;
            this.action = action;
            this.message = message;
            this.button = button;
            this.style = style;
        }

        public override void update_gui()
        {
            add_caption(gui.pQuitCaption, action);
            add_rich_text(gui.pQuitText, message);
        }

        public override void handle_input()
        {
            // ButtonPressed checks every pad, so A, Start or Back on any controller, keyboard
            // included, closes the box, not only the owner's controller.
            if (Helpers.input.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.A) || Helpers.input.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.Start) || Helpers.input.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.Back))
                release();
        }
    }
}
