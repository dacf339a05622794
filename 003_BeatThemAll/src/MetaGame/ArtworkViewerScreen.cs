/*
 * A full-screen viewer for one album's artworks. handle_input moves between three modes: a
 * controls overlay, a browsing mode that fits the artwork to the screen, and a zoom mode turned on
 * and off from the keyboard. Input writes artworkId, zoomFactor, pan and showControls, and draw
 * reads them to scale and place the texture. When the viewer leaves an artwork, both navigation
 * and update_gui destroy that artwork's offscreen render targets. zoomFactor and pan are never
 * reset when zoom toggles or the artwork changes, and the zoom lower bound is computed once. album
 * must be assigned before the screen runs, because input, drawing and the GUI update all index its
 * artwork array.
 */
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XInput;
using InputAction = Input.ActionId;

namespace BeatThemAll.MetaGame
{
  /// <summary>
  /// A screen that reads album data and never replaces the album, so every artwork index here
  /// refers to album.artworkArray.
  /// </summary>
  internal sealed class ArtworkViewerScreen : GameScreen
  {
    /// <summary>
    /// Public and never assigned in this class. It supplies the textures, the render-target lists,
    /// the button state and the id stepping used for browsing.
    /// </summary>
    public ExtrasScreenData.ArtworkCollection album;

    /// <summary>
    /// Index of the artwork shown. Only the album's increase and decrease calls change it, through
    /// their out parameter.
    /// </summary>
    int artworkId;
    /// <summary>
    /// The artwork whose targets update_gui last released. Both ids start at 0, so update_gui does
    /// nothing until the first browse.
    /// </summary>
    int previousArtworkId;
    /// <summary>
    /// Zoom-mode offset, kept per axis between 0 and a bound that grows with texture size and
    /// zoomFactor. draw converts it to pixels.
    /// </summary>
    CommonLib.Vec2 pan;
    bool zoom;
    /// <summary>
    /// Kept between minimalZoomFactor and 3 while zoomed, and added to 1 in draw's scale. It starts
    /// at 0, so entering zoom first shows the fitted size.
    /// </summary>
    float zoomFactor;
    /// <summary>
    /// While true, handle_input only waits for a closing action, and draw tints the artwork gray.
    /// </summary>
    bool showControls;
    float controlsOffset;
    /// <summary>
    /// Once set, the bound stays as computed, even after browsing to an artwork with another
    /// hiResFactor.
    /// </summary>
    bool minimalZoomFactorComputed;
    float minimalZoomFactor;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ArtworkViewerScreen()
    {
      // Base-screen flags: this screen uses the Extras screen as its background source and hides
      // the music controls.
      special_screen = true;
      background_type = 3;
      background_screen_source_id = (int)ScreenId.EXTRAS;
      hide_music_controls = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void update_gui()
    {
      // When the artwork has changed, a GUI update destroys the offscreen targets of the artwork
      // at previousArtworkId and empties its list.
      if (previousArtworkId != artworkId)
      {
        foreach (var offscreenRenderingTargetId in album.artworkArray[previousArtworkId].offscreenRenderingTargetArray)
          Graphics.OffscreenRenderingMgr.destroy(offscreenRenderingTargetId);

        album.artworkArray[previousArtworkId].offscreenRenderingTargetArray.Clear();
        // Navigation has already emptied the old artwork's list, so after a browse this loop finds
        // nothing. Storing the id here limits the release to once per change.
        previousArtworkId = artworkId;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public sealed override void handle_input()
    {
      var inputMgr = Boot.instance().inputMgr;
      if (showControls)
      {
        // Only these three actions close the overlay. Any other input returns at once, so zoom and
        // browsing do not run while it is shown.
        if (inputMgr.OnActionPressed(InputAction.PressStart) || inputMgr.OnActionPressed(InputAction.ButtonEast) || inputMgr.OnActionPressed(InputAction.ButtonNorth))
        {
          showControls = false;
          // The on-screen buttons turned off when the overlay opened come back on, and the same
          // frame goes on to the checks below.
          for (int i = 0; i < on_screen_buttons.Length; i++)
            set_on_screen_button_active(i, true);
        }
        else
        {
          return;
        }
      }


      // Zoom toggles come only from the keyboard. The else-if stops one frame from both entering
      // and leaving zoom.
      if (!zoom && inputMgr.OnActionIsEqual(InputAction.Yes, hardware_type: InputHardware.Keyboard))
      {
        Sound.Manager.current().request_sound(sound_id: Sound.Id.DISPLAY_SCREEN, sound_volume: 5);
        zoom = true;
      }
      else if (zoom && inputMgr.OnActionIsEqual(InputAction.No, hardware_type: InputHardware.Keyboard))
      {
        Sound.Manager.current().request_sound(sound_id: Sound.Id.HIDE_SCREEN, sound_volume: 5);
        zoom = false;
        showControls = false;
      }

      if (zoom)
      {
        // Computed from whichever artwork is shown the first time zoom is active.
        if (!minimalZoomFactorComputed)
          compute_minimal_zoom_factor();

        if (inputMgr.IsActionState(InputAction.LeftAnalogUp) ||
           inputMgr.IsActionState(InputAction.RightAnalogUp))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          // The rate follows frame time, not frame count. Up also pans vertically further below,
          // so holding it zooms and pans in the same frame.
          zoomFactor += Common.Timing.delta_time;
          if (zoomFactor > 3)
            zoomFactor = 3;
        }

        if (inputMgr.IsActionState(InputAction.LeftAnalogDown) ||
           inputMgr.IsActionState(InputAction.RightAnalogDown))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          zoomFactor -= Common.Timing.delta_time;
          if (zoomFactor < minimalZoomFactor)
            zoomFactor = minimalZoomFactor;
        }

        // Left gives +1 because draw adds pan.x to the x position: a larger pan.x moves the image
        // right and shows more of its left side.
        int panDir = 0;

        if (inputMgr.IsActionState(InputAction.LeftAnalogLeft) ||
           inputMgr.IsActionState(InputAction.RightAnalogLeft))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          panDir = 1;
        }
        else if (inputMgr.IsActionState(InputAction.LeftAnalogRight) ||
                inputMgr.IsActionState(InputAction.RightAnalogRight))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          panDir = -1;
        }


        if (panDir != 0)
        {
          // The step is not scaled by delta time. For example, a 2560-wide texture at zoomFactor 1
          // moves by 2560 × 3 / 1280 = 6 per frame, and 6 is also the bound, so one frame can
          // reach either end.
          pan.x += album.artworkArray[artworkId].textureRef.value.Width *
                   zoomFactor *
                   panDir *
                   (1 / 1280.0f) *
                   3;
          if (pan.x < 0)
            pan.x = 0;

          // draw multiplies pan.x by fit × 1280 / 3, which turns this bound into Width ×
          // zoomFactor × fit pixels, the extra width gained by zooming. When the texture fills the
          // screen width, pan 0 aligns the image's right edge with the screen and the bound aligns
          // its left edge.
          var maxPan = album.artworkArray[artworkId].textureRef.value.Width *
                   zoomFactor *
                   (1 / 1280.0f) *
                   3;
          if (pan.x > maxPan)
            pan.x = maxPan;
        }

        panDir = 0;
        if (inputMgr.IsActionState(InputAction.LeftAnalogUp) ||
           inputMgr.IsActionState(InputAction.RightAnalogUp))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          panDir = -1;
        }
        else if (inputMgr.IsActionState(InputAction.LeftAnalogDown) ||
                inputMgr.IsActionState(InputAction.RightAnalogDown))
        {
          Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION, sound_volume: 5);
          panDir = 1;
        }


        if (panDir != 0)
        {
          // 3/5 × 1/720 × 3 equals 1/400, which matches draw's factor of 400. The bound therefore
          // equals the extra height gained by zooming, and up (-1) moves the image down to show
          // its top.
          pan.y += album.artworkArray[artworkId].textureRef.value.Height *
                   zoomFactor *
                   panDir *
                   (3 / 5.0f) *
                   (1 / 720.0f) *
                   3;
          if (pan.y < 0)
            pan.y = 0;
          var maxPan = album.artworkArray[artworkId].textureRef.value.Height *
                   zoomFactor *
                   (3 / 5.0f) *
                   (1 / 720.0f) *
                   3;
          if (pan.y > maxPan)
            pan.y = maxPan;
        }
      }
      else if (inputMgr.OnActionPressed(InputAction.Left) ||
               inputMgr.OnActionPressed(InputAction.Up) ||
               inputMgr.OnActionPressed(InputAction.Start))
      {
        Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_SELECT);
        showControls = true;
        for (int i = 0; i < on_screen_buttons.Length; i++)
          set_on_screen_button_active(i, false);
      }
      else if (inputMgr.OnActionPressed(InputAction.Right) ||
               inputMgr.OnActionPressed(InputAction.Down))
      {
        // Right or Down hides the controls; the browsing below then steps to the next artwork.
        Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_SELECT);
        showControls = false;
      }


      if (!zoom)
      {
        // Selection requires the current artwork's button to be enabled.
        if ((inputMgr.OnActionPressed(InputAction.Select) ||
          inputMgr.OnActionPressed(InputAction.ArcadeButton3) ||
          inputMgr.OnActionPressed(InputAction.ButtonWest)) && album.artworkArray[artworkId].button_enabled())
        {
          // With touch input enabled, or once the album reports its most recent threshold reached,
          // no transition is queued, but the collectible display event below still fires.
          if (!touchScreen_enabled && !album.did_reached_most_recent_threshold())
          {
            Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_SELECT);

            // Cleared first so the fade's switchable change sees only the entry added here. Albums
            // of any other kind leave it empty.
            switchables_info.switchablesInfo.Clear();

            // Model and Cosplay albums switch to the current index out of the whole array, with
            // looping allowed.
            if (album.id == ExtrasScreenData.ArtworkCollectionId.Model || album.id == ExtrasScreenData.ArtworkCollectionId.Cosplay)
            {
              switchables_info.switchablesInfo.Add(
                new SwitchableInfo(
                  switchId: (int)album.id,
                  switchValue: artworkId,
                  switchCount: album.artworkArray.Count,
                  switchCanLoop: true
                ),
                forceTransition: true
              );
            }
            else if (album.id == ExtrasScreenData.ArtworkCollectionId.Sketch)
            {
              // Sketch albums pass the id after the latest artwork and count only reachable
              // artworks.
              switchables_info.switchablesInfo.Add(
                new SwitchableInfo(
                  switchId: (int)ScreenSwitchables.SKETCHES,
                  switchValue: album.latestArtworkId + 1,
                  switchCount: album.reachableArtworksList.Count,
                  switchCanLoop: true
                ),
                forceTransition: true
              );
            }
            // A half-second fade on this screen. When it ends, the screen asks to be popped and
            // then applies the switchable state, in the order the handlers were added.
            Action.FadeoutAction action = new Action.FadeoutAction();
            action.screen = this;
            action.duration = 0.5f;
            action.end_fadeout_handler += () => request_pop();
            action.end_fadeout_handler += () => change_switchable_state();
            actionMgr.do_action(action);

            // The save flag is set on the first selection that reaches here and is never cleared
            // in this class.
            if (!Gameplay.Hub.get_save_data().tiktokInitialized)
              Gameplay.Hub.get_save_data().tiktokInitialized = true;
          }

          if (album != null && artworkId >= 0)
          {
            var currentArtwork = album.artworkArray[artworkId];
            // If the slot is null, the event still fires, carrying whatever collectible id the
            // display object held before.
            if (currentArtwork != null)
              Collection.public_artwork_display.con().collectibleId = currentArtwork.collectible_id;
            Collection.static_instance.artworkDisplayEvent.onSend(Collection.public_artwork_display.instance, 0);
          }
        }


        if (inputMgr.OnActionPressed(InputAction.Left) ||
            inputMgr.OnActionPressed(InputAction.Up))
        {
          // On-screen button 0 is the previous arrow and button 1 the next arrow. A touch press
          // gets the navigation sound, any other press the switch sound.
          if (touchScreen_enabled && on_screen_buttons[0].pressed)
            Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION);
          else
            Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_SWITCH);

          // Navigation destroys and empties the current artwork's targets, steps the id, and then
          // destroys the new artwork's targets.
          foreach (var offscreenRenderingTargetId in album.artworkArray[artworkId].offscreenRenderingTargetArray)
            Graphics.OffscreenRenderingMgr.destroy(offscreenRenderingTargetId);
          album.artworkArray[artworkId].offscreenRenderingTargetArray.Clear();
          album.decrease_artwork_id(1, out artworkId);
          foreach (var offscreenRenderingTargetId in album.artworkArray[artworkId].offscreenRenderingTargetArray)
            Graphics.OffscreenRenderingMgr.destroy(offscreenRenderingTargetId);
        }
        else if (inputMgr.OnActionPressed(InputAction.Right) ||
                  inputMgr.OnActionPressed(InputAction.Down))
        {
          if (touchScreen_enabled && on_screen_buttons[1].pressed)
            Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_NAVIGATION);
          else
            Sound.Manager.current().request_sound(sound_id: Sound.Id.MENU_SWITCH);

          foreach (var offscreenRenderingTargetId in album.artworkArray[artworkId].offscreenRenderingTargetArray)
            Graphics.OffscreenRenderingMgr.destroy(offscreenRenderingTargetId);
          album.artworkArray[artworkId].offscreenRenderingTargetArray.Clear();
          album.increase_artwork_id(1, out artworkId);
          foreach (var offscreenRenderingTargetId in album.artworkArray[artworkId].offscreenRenderingTargetArray)
            Graphics.OffscreenRenderingMgr.destroy(offscreenRenderingTargetId);
        }
      }
    }

    /// <summary>
    /// The artwork fits the screen, dimmed under the controls overlay. Zoomed, it grows by the
    /// zoom factor from its top right corner, and the pan's bounds move it by all that passes the
    /// screen.
    /// </summary>
    public sealed override void draw()
    {
      var texture = album.artworkArray[artworkId].textureRef.value;
      float width = global.device.width, height = global.device.height;
      // The smaller axis ratio keeps the whole texture visible. For example, 2560×1440 on a
      // 1280×720 device gives 0.5.
      float fit = System.Math.Min(width / texture.Width, height / texture.Height);
      // zoomFactor 1 doubles the fitted size, and the cap of 3 quadruples it.
      float scale = zoom ? fit * (1 + zoomFactor) : fit;
      var position = zoom
        ? new Vector2(width - texture.Width * scale + pan.x * fit * 1280 / 3, -pan.y * fit * 400)
        : new Vector2((width - texture.Width * scale) / 2, (height - texture.Height * scale) / 2);
      global_content.spriteBatch.Draw(texture, position, null, showControls ? Color.Gray : Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void compute_minimal_zoom_factor()
    {
      // 0.333 divided by hiResFactor, with a floor of 0.1. hiResFactor 2 gives 0.1665, and
      // hiResFactor 5 gives 0.0666, which is raised to 0.1.
      minimalZoomFactor = 0.333f / album.artworkArray[artworkId].hiResFactor;
      {
        if (minimalZoomFactor < 0.1f)
          minimalZoomFactor = 0.1f;
      }

      minimalZoomFactorComputed = true;
    }
  }
}
