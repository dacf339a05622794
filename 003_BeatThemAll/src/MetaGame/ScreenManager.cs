using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BeatThemAll.MetaGame
{
  /// <summary>
  /// Screens stack in list order, with the last one on top.
  /// </summary>
  public sealed partial class ScreenManager
  {
    public List<GameScreen> screenList;

    public bool IsEmpty
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => screenList.Count == 0;
    }

    public GameScreen TopScreen
    {
      // Throws ArgumentOutOfRangeException on an empty list.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => screenList[screenList.Count - 1];
    }

    public GameScreen TopNonPopupScreen
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => screenList[FirstScreenToDrawId];
    }

    public int ScreenCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => screenList.Count;
    }

    /// <summary>
    /// Index of the topmost non-popup screen, or -1 when every screen is a popup.
    /// </summary>
    private int FirstScreenToDrawId
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        for (int i = screenList.Count - 1; i >= 0; --i)
        {
          GameScreen gameScreen = screenList[i];
          if (!gameScreen.isPopup)
            return i;
        }

        return -1;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void update()
    {
      // Flagged screens get exit after the pass (also those flagged by a screen updated after
      // them) and leave the list then, because removing inside foreach would throw. Screens
      // pushed during the pass update from the next frame on.
      foreach (GameScreen screen in screenList.ToArray())
      {
        gui_context.gameScreen = screen;
        screen.update();
      }

      foreach (GameScreen screen in screenList.FindAll((screen) => screen.to_be_removed))
        screen.exit();
      screenList.RemoveAll((screen) => screen.to_be_removed);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void draw()
    {
      // Starts at the topmost non-popup screen, so popups above it draw over it and screens below
      // are skipped. With only popups (-1), all of them draw.
      for (int i = System.Math.Max(FirstScreenToDrawId, 0); i < screenList.Count; i++)
      {
        GameScreen gameScreen = screenList[i];
        gui_context.gameScreen = gameScreen;
        gameScreen.draw();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void add_screen(GameScreen screen)
    {
      screenList.Add(screen);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void pop_screen()
    {
      // Only flags the top screen, which leaves on the next update. Does nothing on an empty list.
      if (screenList.Count == 0)
      {
        return;
      }

      screenList[screenList.Count - 1].to_be_removed = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void remove_screen(GameScreen screen)
    {
      screen.to_be_removed = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void remove_all_screens()
    {
      // Calls exit on every screen at once and ignores removal flags.
      for (int i = 0; i < screenList.Count; i++)
      {
        screenList[i].exit();
      }

      screenList.Clear();
    }
  }
}
