/*
 * Mapsui MPoint subclass declaring no members of its own.
 */
namespace NorneVex.Controls;

public class MpointMapsUi : Mapsui.MPoint
{
}
