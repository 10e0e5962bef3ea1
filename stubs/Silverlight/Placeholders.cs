// Stand-in for the Silverlight runtime: namespaces that the project names only in using
// directives; a namespace with no type in it does not resolve.
namespace System.Windows.Automation { internal class Placeholder { } }
namespace System.Windows.Automation.Peers { internal class Placeholder { } }
namespace System.Windows.Automation.Provider { internal class Placeholder { } }
namespace System.Windows.Ink { internal class Placeholder { } }
namespace System.Windows.Resources { internal class Placeholder { } }
namespace System.Windows.Threading { internal class Placeholder { } }
namespace System.Windows.Media.Effects { internal class Placeholder { } }
