namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// How a screen reacts to cancel (GameScreen.handle_input).
    /// </summary>
    public enum NavigationMode
    {
        none,
        cancel,
        confirm,
        cancelAndConfirm,
    }

    public enum MainMenuBackgroundEnum
    {
        none,
        title,
        menu,
    }

    /// <summary>
    /// Player actions: the six touch slot actions, the menu actions and the GUI touch actions.
    /// </summary>
    public enum ActionEnum
    {
        none,
        attack,
        starMove,
        specialAttack,
        jump,
        starSpecialAttack,
        pickup,
        transitionOut,
        cancel,
        Select,
        Deselect,
        Dash,
    }

    public enum AlternateMoveEnum
    {
        blitz,
        neutralSpecial,
        forwardSpecial,
        airSpecial,
        starMove,
        count
    }

    public enum InputDeviceKind
    {
        keyboard,
        gamepad,
        touch,
        mouse,
    }

    public enum ButtonDisplayEnum
    {
        None,
        Icon,
        Text,
    }

    /// <summary>
    /// The menu screens, each created once by the menu manager.
    /// </summary>
    public enum ScreenEnum
    {
        None,
        WelcomeScreen,
        TitleScreen,
        DemoScreen,
        HelpScreen_Gamepad_Survival,
        SurvivalIntroScreen,
        SurvivalCustomScreen,
        SurvivalUnlocksScreen,
        TouchpadConfigScreen,
        TrainingSelectScreen,
        VersusConfigScreen,
    }
}
