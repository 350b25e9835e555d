// Parts of the maker's framework that RenlatiaLife.cs, RenlatiaLifeGlobalData.cs and LevelContoller.cs
// import but from which the game uses nothing (music, graphics, UI and dialog helpers that were removed):
// the namespaces exist so that those `using` directives stand as written.
namespace IxradexFramework.Audio
{
}

namespace IxradexFramework.Graphic
{
}

namespace IxradexFramework.UI
{
}

namespace IxradexFramework.Dialogs
{
}
