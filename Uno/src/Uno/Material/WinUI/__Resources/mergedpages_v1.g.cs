#pragma warning disable 1591
#pragma warning disable 8794
namespace Uno.Material.WinUI.__Resources
{
    using System.Runtime.CompilerServices;

    internal sealed class _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC36
    {
        // Fields

        private global::Microsoft.UI.Xaml.NameScope __nameScope;

        private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder;
        private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder;
        private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_2_Holder;
        private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_3_Holder;

        // Named object subjects

        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseRotateExpandedStoryboardSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseRotateCollapsedStoryboardSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerRectangleSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _RevealBorderSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconBoxSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentPresenterSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronRotateTransformSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentGridSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _SelectionIndicatorSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _SelectionIndicatorGridSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _LayoutRootSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NormalSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerOverSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _SelectedSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerOverSelectedSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSelectedSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerStatesSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _EnabledSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledStatesSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconOnLeftSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconOnlySubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentOnlySubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NavigationViewIconPositionStatesSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronHiddenSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronVisibleOpenSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronVisibleClosedSubject;
        private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronStatesSubject;

        // Fields holders

        private global::Microsoft.UI.Xaml.Controls.ContentPresenter _component_0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock _component_1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Grid _component_2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        // NamedElement properties

        private global::Microsoft.UI.Xaml.Media.Animation.Storyboard ExpandCollapseRotateExpandedStoryboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Media.Animation.Storyboard ExpandCollapseRotateCollapsedStoryboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Shapes.Rectangle PointerRectangle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Border RevealBorder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.ContentPresenter Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Viewbox IconBox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.ContentPresenter ContentPresenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Media.RotateTransform ExpandCollapseChevronRotateTransform
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Grid ExpandCollapseChevron
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Grid ContentGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Shapes.Rectangle SelectionIndicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Grid SelectionIndicatorGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.Controls.Grid LayoutRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState Normal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState PointerOver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState Pressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState Selected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState PointerOverSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState PressedSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualStateGroup PointerStates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState Disabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualStateGroup DisabledStates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState IconOnLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState IconOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState ContentOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualStateGroup NavigationViewIconPositionStates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState ChevronHidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState ChevronVisibleOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualState ChevronVisibleClosed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        private global::Microsoft.UI.Xaml.VisualStateGroup ChevronStates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        // Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC36()
        {
        }
    }
}
