/*
 * Defines the component layer of the GUI tree: each component instance holds its data and its
 * parent node and exposes per-frame hooks for touch update, update, a pass after container
 * children update, and predraw, draw and postdraw with a drawing context. The generic base seals
 * those hooks and forwards each one to a protected virtual that receives the data already cast to
 * its concrete type, so subclasses override only the phases they need. The children variant sends
 * both touch and regular updates through one overridable method and passes it a delegate that runs
 * a node's own update and then its downward call. Two plain context classes carry player-slot and
 * leaderboard fields.
 */
using CommonLib;
using System;

namespace BeatThemAll
{
    [ProtoRoot]
    public abstract partial class GuiComponentInstance
    {
        /// <summary>
        /// When in the resized (physical) space of the display it causes an anchored element to OOB.
        /// In this case the element shouldn't be allowed to be over interacted with.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                var msg = "Not implemented.\nGUI Hiding logic hasn't been ported.";
                System.Diagnostics.Debug.Assert(false, msg);
                throw new NotImplementedException(msg);
            }
        }

        /// <summary>
        /// Returns one shared empty array unless a subclass overrides it, so callers can loop over
        /// the result without checking for null.
        /// </summary>
        public virtual GuiNodeInstance[] DynamicChildArray
        {
            get { return emptyChildArray; }
        }

        /// <summary>
        /// Static and zero-length, so every instance that keeps the default shares this single
        /// allocation.
        /// </summary>
        static readonly GuiNodeInstance[] emptyChildArray = new GuiNodeInstance[0] { };

        /// <summary>
        /// Every hook in GuiComponentInstanceBase casts this to TData, so data of another type
        /// throws InvalidCastException on the first hook call, while a null value passes the cast
        /// and reaches the typed hook as null.
        /// </summary>
        public GuiComponentData _data;
        public GuiNodeInstance _parent;

        public abstract void touch_update();

        public abstract void update();

        public abstract void after_container_children_update();

        public abstract void predraw(GuiNodeInstance.DrawingContext_s a);

        public abstract void draw(GuiNodeInstance.DrawingContext_s a);

        public abstract void postdraw(GuiNodeInstance.DrawingContext_s a);
    }

    public abstract class GuiComponentData
    {
    }

    public abstract class GuiComponentInstanceBase<TData> : GuiComponentInstance
        where TData : GuiComponentData
    {
        /// <summary>
        /// Each typed hook defaults to doing nothing, so a subclass that overrides none of them
        /// takes part in no phase.
        /// </summary>
        protected virtual void internal_touch_update(TData a)
        {
        }

        protected virtual void internal_update(TData a)
        {
        }

        protected virtual void internal_after_container_children_update(TData a)
        {
        }

        protected virtual void internal_predraw(TData a, GuiNodeInstance.DrawingContext_s b)
        {
        }

        protected virtual void internal_draw(TData a, GuiNodeInstance.DrawingContext_s b)
        {
        }

        protected virtual void internal_postdraw(TData a, GuiNodeInstance.DrawingContext_s b)
        {
        }

        /// <summary>
        /// Sealed so a subclass cannot skip the cast; it can only override internal_update, which
        /// receives _data already typed.
        /// </summary>
        public sealed override void update()
        {
            internal_update((TData)_data);
        }

        public sealed override void touch_update()
        {
            internal_touch_update((TData)_data);
        }

        public sealed override void after_container_children_update()
        {
            internal_after_container_children_update((TData)_data);
        }

        public sealed override void predraw(GuiNodeInstance.DrawingContext_s a)
        {
            internal_predraw((TData)_data, a);
        }

        public sealed override void draw(GuiNodeInstance.DrawingContext_s a)
        {
            internal_draw((TData)_data, a);
        }

        public sealed override void postdraw(GuiNodeInstance.DrawingContext_s a)
        {
            internal_postdraw((TData)_data, a);
        }
    }

    public abstract partial class GuiComponentInstanceBaseWithChildren<TData> : GuiComponentInstanceBase<TData>
       where TData : GuiComponentData
    {
        /// <summary>
        /// The signature matches the two spread_* methods below; they read the instance through the
        /// ref parameter but never reassign it.
        /// </summary>
        protected delegate void UpdateOrTouchDelegate(GuiNodeData p0, ref GuiNodeInstance p1);

        /// <summary>
        /// Calls the node's touch_update with its data and itself, then touch_update_down with the
        /// same data, so the node's own handling runs before the down call.
        /// </summary>
        void spread_touch_on_instance(GuiNodeData data, ref GuiNodeInstance instance)
        {
            instance.touch_update(data, instance);
            instance.touch_update_down(data);
        }

        /// <summary>
        /// Same two-step shape as the touch version, calling update and then update_down.
        /// </summary>
        void spread_update_on_instance(GuiNodeData data, ref GuiNodeInstance instance)
        {
            instance.update(data, instance);
            instance.update_down(data);
        }

        /// <summary>
        /// Touch and regular updates share intern_update_or_touch and differ only in the delegate
        /// passed, so any child traversal is written once in that method.
        /// </summary>
        protected sealed override void internal_touch_update(TData a)
        {
            intern_update_or_touch(a, spread_touch_on_instance);
        }

        protected sealed override void internal_update(TData a)
        {
            intern_update_or_touch(a, spread_update_on_instance);
        }

        /// <summary>
        /// Empty here, so a subclass that does not override it updates and touches no children even
        /// though both update paths call it.
        /// </summary>
        protected virtual void intern_update_or_touch(TData a, UpdateOrTouchDelegate b)
        {
        }
    }

    /// <summary>
    /// Obsolete by nature?
    /// I don't quite see what this adds now.
    /// It was made to work across some abstract screen boundaries, but on non-complex screnes this logic should cover for that I guess.
    /// </summary>
    [Obsolete]
    public sealed class PlayerSlotContext
    {
        public int currentPlayerId;
        public string characterName;
        public AssetRef_s<SpriteData> characterBigPortrait;
        public string playerNumber;
        public bool characterSelected;
        public bool isOnlinePlayer;
        public bool isAssignedOnlinePlayer;
        public int controllerId;

        [Obsolete]
        public void reset()
        {
            var msg = "Not implemented.\nWas never ported from MX3.\nThis is a go-to ctx for transfering data from one abstract screen to the next.\nAs a matter of fact I don't think there are more than that one screen that needs it..";
            System.Diagnostics.Debug.Assert(false, msg);
            throw new NotImplementedException(msg);
        }

        /// <summary>
        /// Probably obsolete
        /// </summary>
        [Obsolete]
        public void fill(MetaGame.MenuScreen a, int b)
        {
            var msg = "Not implemented.\nWas never ported from MX3.\nThis is a go-to ctx for transfering data from one abstract screen to the next.\nAs a matter of fact I don't think there are more than that one screen that needs it..";
            System.Diagnostics.Debug.Assert(false, msg);
            throw new NotImplementedException(msg);
        }
    }
    /// <summary>
    /// Unlike PlayerSlotContext it has no methods; callers set and read its four fields directly.
    /// </summary>
    public sealed class LeaderboardCtx
    {
        public int currentLeaderboardIndex;
        public string currentLeaderboardId;
        public string currentLeaderboardDisplayName;
        public GuiSetLeaderboardContextData leaderboardContextData;
    }
}
