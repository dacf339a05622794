// Stand-in for the ControlForge input-binding SDK (touch and controller bindings of the mobile
// builds), which is not available here. Only what the GUI's touch-pad configuration calls: the
// definitions it builds are kept as they were last sent.
using System.Collections.Generic;

namespace ControlForge
{
    public struct ControllerId
    {
        public uint Id;
    }

    public enum Actions
    {
        None,
        Touch_Left,
        Touch_Right,
        Touch_Up,
        Touch_Down,
        Attack,
        Jump,
        Special,
        Dash,
        OrderAction,
        Taunt,
        SeriousSpecial,
        ComboReset,
        LockOn,
    }

    public sealed class BindingDefinition
    {
        public Actions Id;
    }

    public sealed class NodeDefinition
    {
        public List<ControllerId> Controllers = new List<ControllerId>();
        public List<BindingDefinition> Bindings = new List<BindingDefinition>();
    }

    public sealed class ControlForgeSu1
    {
        public NodeDefinition LastDefinition;

        public ControllerId FindControllerById(uint id) => new ControllerId { Id = id };

        public void UpdateDefinition(NodeDefinition definition) => LastDefinition = definition;
    }
}
