/*
 * Names four slide directions and a fade, numbered zero to four.
 */
namespace NorneVex.Controls;

public enum PageTransitionAnimation
{
    SlideFromBottom = 0,
    SlideFromTop = 1,
    SlideFromLeft = 2,
    SlideFromRight = 3,
    FadeIn = 4,
}
