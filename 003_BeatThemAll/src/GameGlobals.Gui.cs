using CommonLib;
using Microsoft.Xna.Framework.Graphics;

namespace BeatThemAll.MetaGame
{
    /// <summary>
    /// The GUI draw traversal and the lookups of the script access to named children.
    /// </summary>
    public static partial class GameGlobals
    {
        /// <summary>
        /// The GUI sprite batch clips to the scissor rectangle (GuiScissor, endless scroll).
        /// </summary>
        public static readonly RasterizerState guiRasterizerState = new RasterizerState { CullMode = CullMode.None, ScissorTestEnable = true };

        /// <summary>
        /// Components predraw (they may set the node's state), then the node draws, then the
        /// components draw, then they postdraw in reverse order.
        /// </summary>
        public static void draw_component_internal(GuiComponentData[] dataArray, GuiComponentInstance[] instanceArray, GuiNodeInstance.DrawingContext_s context)
        {
            var node = instanceArray.Length != 0 ? instanceArray[0]._parent : null;
            if (node != null && node._isHidden)
                return;
            for (int i = 0; i != instanceArray.Length; ++i)
            {
                instanceArray[i]._data = dataArray[i];
                if (instanceArray[i]._isVisible)
                    instanceArray[i].predraw(context);
            }
            if (node != null)
                draw_gui_node_internal(node, context);
            for (int i = 0; i != instanceArray.Length; ++i)
                if (instanceArray[i]._isVisible)
                    instanceArray[i].draw(context);
            for (int i = instanceArray.Length - 1; i >= 0; --i)
                if (instanceArray[i]._isVisible)
                    instanceArray[i].postdraw(context);
        }

        public static void draw_gui_node_internal(GuiNodeInstance node, GuiNodeInstance.DrawingContext_s context) => node.draw_node(context);

        /// <summary>
        /// A component wrapping a child node (GuiNodeSpawnerInstance) is found by that node's name.
        /// </summary>
        public static GuiComponentInstance find_component_instance_in_array(ref GuiComponentInstance[] array, string name)
        {
            foreach (var component in array)
                if (component is GuiNodeSpawnerInstance spawner && spawner.instance != null && spawner.instance._data.name == name)
                    return component;
            return null;
        }

        public static GuiComponentInstance[] find_component_instances_in_array(ref GuiComponentInstance[] array, string name)
        {
            var result = new System.Collections.Generic.List<GuiComponentInstance>();
            foreach (var component in array)
                if (component is GuiNodeSpawnerInstance spawner && spawner.instance != null && spawner.instance._data.name == name)
                    result.Add(component);
            return result.Count != 0 ? result.ToArray() : null;
        }
    }
}
