/*
 * Maps behaviour-tree node data types to their instance types, forwards child listing from data to
 * instance, and supplies the per-node reset and per-frame timer steps. create_instance builds a
 * type map once by reflection over the assembly and then creates instances from it. Each composite
 * or decorator data class passes its own childArray to its instance's
 * IBtNodeInstanceChildren.collect_children, so the instance decides how data and instances are
 * paired. The internal_reset overrides put each instance's state back to its starting values. The
 * permanent_update overrides step the cooldown and loop timers every frame.
 */
namespace BeatThemAll.Gameplay;

using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;

/// <summary>
/// Node data with child nodes: lists its (child data, child instance) pairs, in child order.
/// </summary>
public interface IBtNodeDataChildren
{
    /// <summary>
    /// The data classes below cast instance to IBtNodeInstanceChildren, so an instance that does
    /// not implement it throws InvalidCastException.
    /// </summary>
    void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance);
}

/// <summary>
/// Node instance with child instances, lined up index by index with the data's children.
/// </summary>
public interface IBtNodeInstanceChildren
{
    void collect_children(BtNodeData[] childArray, List<BtNodeInstance.BtNode_s> children);
}

public static class bt_node_instance_extensions
{
    /// <summary>
    /// Works as an extension method so it can be called on a null reference without throwing, and
    /// it returns true in that case.
    /// </summary>
    public static bool IsNull(this BtNodeInstance instance) => instance == null;
}

public abstract partial class BtNodeData
{
    /// <summary>
    /// Instance type of each data type, found once from the instance classes' generic base
    /// (BtNodeInstanceBase&lt;TData, TInstance&gt;).
    /// </summary>
    private static Dictionary<Type, Type> _instanceTypeByDataType;

    /// <summary>
    /// The map is filled on the first call and reused afterwards; if no instance class names this
    /// data type as its TData, the lookup below throws KeyNotFoundException.
    /// </summary>
    public BtNodeInstance create_instance()
    {
        if (_instanceTypeByDataType == null)
        {
            var dict = new Dictionary<Type, Type>();
            // Only BtNodeData's own assembly is scanned, so instance classes in other assemblies
            // are never mapped.
            foreach (var type in typeof(BtNodeData).Assembly.GetTypes())
            {
                // Abstract classes, BtNodeInstanceBase itself among them, are skipped because
                // Activator cannot create them.
                if (type.IsAbstract || !typeof(BtNodeInstance).IsAssignableFrom(type))
                {
                    continue;
                }

                // Walking the whole base chain lets a class that derives from BtNodeInstanceBase
                // indirectly still be mapped; the loop stops at the first generic match.
                for (var b = type.BaseType; b != null; b = b.BaseType)
                {
                    if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(BtNodeInstanceBase<,>))
                    {
                        // The key is TData. For example, a class deriving from
                        // BtNodeInstanceBase<BtWait, X> maps BtWait to that class. If two classes
                        // share a TData, the one GetTypes returns later overwrites the earlier
                        // one.
                        dict[b.GetGenericArguments()[0]] = type;
                        break;
                    }
                }
            }

            // The static field is set only after the dictionary is complete, so a partly built map
            // is never stored.
            _instanceTypeByDataType = dict;
        }

        // The lookup uses the runtime type, so a subclass of a mapped data type has no entry of
        // its own. The instance class needs a public parameterless constructor for Activator.
        return (BtNodeInstance)Activator.CreateInstance(_instanceTypeByDataType[this.GetType()]);
    }

    /// <summary>
    /// Per-frame pass over the whole tree, run whether or not the nodes are ticked.
    /// </summary>
    public void permanent_update_root(BtNodeInstance instance)
    {
        this.permanent_update_node_and_children(instance);
    }
}

public abstract partial class BtNodeInstanceBase<TData, TInstance>
{
    /// <summary>
    /// Sealed so that subclasses implement internal_update instead; data of a type other than TData
    /// makes the cast throw.
    /// </summary>
    public sealed override ResultEnum update(BtNodeData data)
    {
        return this.internal_update((TData)data);
    }
}

public sealed partial class BtSequence { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtSelector { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtRandomSelector { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtParallel { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtParallelSelector { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtTokenDecorator { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }
public sealed partial class BtCooldownDecorator { public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children); }

public sealed partial class BtFunctionDecorator
{
    public string Name => this.name;
    public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children);
}

public sealed partial class BtCheckTargetDecorator
{
    public string Name => this.name;
    public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children);
}

public sealed partial class BtCheckPhase
{
    public string Name => this.name;
    public void collect_children(List<BtNodeInstance.BtNode_s> children, BtNodeInstance instance) => ((IBtNodeInstanceChildren)instance).collect_children(this.childArray, children);
}

public sealed partial class BtSequenceInstance { protected sealed override void internal_reset(BtSequence data) { this.childIndex = 0; } }
public sealed partial class BtSelectorInstance { protected sealed override void internal_reset(BtSelector data) { this.childId = 0; } }
public sealed partial class BtTokenDecoratorInstance { protected sealed override void internal_reset(BtTokenDecorator data) { } }
public sealed partial class BtCheckPhaseInstance { protected sealed override void internal_reset(BtCheckPhase data) { } }
public sealed partial class BtFunctionDecoratorInstance { protected sealed override void internal_reset(BtFunctionDecorator data) { this.conditionValid = false; } }
public sealed partial class BtCheckTargetInstance { protected sealed override void internal_reset(BtCheckTargetDecorator data) { this.conditionValid = false; } }
public sealed partial class BtWaitInstance { protected sealed override void internal_reset(BtWait data) { this.timer = 0; } }
public sealed partial class BtWaitForInstance { protected sealed override void internal_reset(BtWaitFor data) { } }
public sealed partial class BtMoveTowardTargetInstance { protected sealed override void internal_reset(BtMoveTowardTarget data) { this.timer = 0; } }

public sealed partial class BtSmallMoveInstance
{
    protected sealed override void internal_reset(BtSmallMove data)
    {
        this.timer = 0;
        this.direction = FixVec2.zero;
        this.collisionFrames = 0;
    }
}

public sealed partial class BtRandomSelectorInstance
{
    protected sealed override void internal_reset(BtRandomSelector data)
    {
        // -1 lies outside the valid child indices 0..ChildCount-1. Allocating the deck again on
        // each reset gives one false flag per current child.
        this.childIndex = -1;
        this.deckArray = new bool[this.ChildCount];
    }
}

public sealed partial class BtParallelInstance
{
    protected sealed override void internal_reset(BtParallel data)
    {
        // A fresh array on each reset sizes it to the current ChildCount, with every entry at the
        // enum's zero value.
        this.childResultArray = new ResultEnum[this.ChildCount];
    }
}

public sealed partial class BtParallelSelectorInstance
{
    protected sealed override void internal_reset(BtParallelSelector data)
    {
        this.timer = 0;
        this.runningChildId = 0;
    }

    /// <summary>
    /// The loop timer runs every frame, ticked or not.
    /// </summary>
    public sealed override void permanent_update(BtNodeData staticData)
    {
        var data = (BtParallelSelector)staticData;
        // The timer rises by one per frame only while looping, and it holds at loopDuration; with
        // loopDuration 3 it goes 0, 1, 2, 3 and then stays at 3.
        if (data.loop && this.timer < data.loopDuration)
        {
            this.timer++;
        }
    }
}

public sealed partial class BtCooldownDecoratorInstance
{
    protected sealed override void internal_reset(BtCooldownDecorator data)
    {
        // Reset restores the cooldown to the data's initial value rather than 0.
        this.timer = data.initialCooldownDuration;
        this.isUpdatingChild = false;
    }

    /// <summary>
    /// The cooldown counts down every frame, but while the child runs only when
    /// updateTimerWhenChildRunning is set.
    /// </summary>
    public sealed override void permanent_update(BtNodeData staticData)
    {
        var data = (BtCooldownDecorator)staticData;
        // The timer stops at 0. With a timer of 2 and no child running, it goes 2, 1, 0 over two
        // frames. While the child runs and updateTimerWhenChildRunning is false, the timer holds
        // its value.
        if (this.timer > 0 && (!this.isUpdatingChild || data.updateTimerWhenChildRunning))
        {
            this.timer--;
        }
    }
}
