namespace Obnotra.SoftFrontPanel.Data
{
}
