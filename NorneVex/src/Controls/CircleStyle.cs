/*
 * A Mapsui style holding only base settings: enabled, fully opaque and visible across an unbounded
 * range by default.
 */
using System.Runtime.CompilerServices;
using Mapsui.Styles;

namespace NorneVex.Controls;

public class CircleStyle : IStyle
{
        public double MinVisible { get; set; } = double.MinValue;
        public double MaxVisible { get; set; } = double.MaxValue;
        public bool Enabled { get; set; } = true;
        public float Opacity { get; set; } = 1; // value between 0 and 1
}
