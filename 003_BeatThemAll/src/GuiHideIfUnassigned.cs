/*
 * Declares a GUI component with no settings whose update sets hidden to true on every frame.
 */
using CommonLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BeatThemAll.MetaGame;

namespace BeatThemAll
{
    [Tag(24, "hide if controller is unassigned", true)]
    public sealed class GuiHideIfUnassignedData : GuiComponentData
    {

    }

    [Tag(24, null, true)]
    public sealed class GuiHideIfUnassignedInstance : GuiComponentInstanceBase<GuiHideIfUnassignedData>
    {
        protected sealed override void internal_update(GuiHideIfUnassignedData data)
        {
            hidden = true;
        }
    }
}
