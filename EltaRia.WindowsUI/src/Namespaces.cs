// Namespaces that files of this part import but whose types none of them use; declared so the
// imports resolve.
namespace EltaRia.Utility { }
namespace EltaRia.WindowsUI.Forms { }
