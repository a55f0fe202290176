// Namespaces that files of this part import but whose types none of them use; declared so the
// imports resolve.
namespace EltaRia.Security { }
namespace EltaRia.BusinessLayer.Rules { }
namespace EltaRia.BusinessLayer.TimeManagement { }
namespace EltaRia.BusinessLayer.Admin.Conversion { }
