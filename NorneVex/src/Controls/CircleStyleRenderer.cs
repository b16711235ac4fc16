/*
 * A Mapsui Skia style renderer type whose class body declares no members of its own.
 */
using Mapsui.Rendering;
using Mapsui.Rendering.Skia;
using Mapsui.Rendering.Skia.SkiaStyles;
using Mapsui.Styles;
using SkiaSharp;
using System.Runtime.CompilerServices;

namespace NorneVex.Controls;

public class CircleStyleRenderer : ISkiaStyleRenderer
{
}
