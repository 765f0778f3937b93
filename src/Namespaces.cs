// Namespaces that the scripts' using lines name and that hold nothing here.
namespace CarnivoreEat { }
namespace AssemblyCSharp { }
namespace MiliSdk { }
namespace ProjLoader { }
namespace AudioSoundSystem { }
