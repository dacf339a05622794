/*
 * One item of a menu. It holds its text, fetched once by key in the constructor through
 * StringUtl.getStringEx, up to two sprites, the ids of the neighbouring entries for each
 * direction, an optional unlock condition and an action run on selection. In the base class, the
 * virtual members return null or do nothing, except ValueIndex, which throws.
 */
using System;
using System.Runtime.CompilerServices;
using CommonLib;

namespace BeatThemAll.MetaGame
{
    public class MenuEntry
    {
        [Obsolete("Pas hyper chouette un objet opaque. Aussi bien utiliser des variables en clair.")]
        public object userData;
        public string text;
        public GuiTextData.Insertable[] buttonArray;
        public AssetRef_s<SpriteData> sprite;
        public AssetRef_s<SpriteData> sprite2;
        public Action<int> selectedAction;
        public GameCondition unlockCondition;
        public bool selectable;
        public bool isHilighted;
        public int menuLeftId;
        public int menuRightId;
        public int menuUpId;
        public int menuDownId;
        public bool searchLeft;
        public bool searchRight;
        public bool noLeftRightSelection;
        public int subMenuId;
        public string overrideSelectionAudioEvent;

        /// <summary>
        /// A null unlockCondition means unlocked. Otherwise the entry is locked whenever
        /// internal_evaluate returns false, and the condition is checked again on every read.
        /// </summary>
        public bool IsLocked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return unlockCondition != null && !unlockCondition.internal_evaluate(); }
        }

        public virtual string OptionText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// The base getter throws, so read this only on entries whose type overrides it.
        /// </summary>
        public virtual int ValueIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { throw Td.Throw(); }
        }

        public virtual string DebugText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void select(int index)
        {
            // Passes the index on to selectedAction; with no action set, selecting does nothing.
            selectedAction?.Invoke(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void on_left()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void on_right()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MenuEntry(string textKey)
        {
            text = StringUtl.getStringEx(textKey);
        }
    }
}
