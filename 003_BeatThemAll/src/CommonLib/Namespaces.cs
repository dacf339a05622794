// CommonLib namespaces that the menu screens import (using CommonLib.Collections; ...) while
// taking nothing from them; declaring them lets those using lines stand.
namespace CommonLib.BinarySerializationAttributes { }
namespace CommonLib.Collections { }
namespace CommonLib.Coordinates { }
namespace CommonLib.EventArgs { }
namespace CommonLib.Exceptions { }
