using Infragistics.Win;

namespace Infragistics.Win.UltraWinStatusBar
{
}
