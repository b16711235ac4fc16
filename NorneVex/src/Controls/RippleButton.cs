namespace NorneVex.Controls;

public sealed partial class RippleButton : Button
{
}
