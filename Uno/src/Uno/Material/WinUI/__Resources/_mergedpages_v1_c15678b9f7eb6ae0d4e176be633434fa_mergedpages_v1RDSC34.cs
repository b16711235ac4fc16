/*
 * Holds a XAML resource dictionary that keeps named element instances and applies fixed layout
 * values to elements passed to it. Two storage patterns run side by side. The `_component_N`
 * setters wrap each assigned element in a new ComponentHolder. The named setters forward each
 * element to an ElementNameSubject that was created when the object was built. Every setter is
 * write-only, so the class never reads an element back; the holders and subjects own the only
 * references. The static ApplyChanges helpers set sizes, margins or alignment on whatever element
 * is passed in.
 */
namespace Uno.Material.WinUI.__Resources
{
	internal sealed partial class _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC34 : global::Microsoft.UI.Xaml.ResourceDictionary, global::Microsoft.UI.Xaml.Markup.IComponentConnector
	{

		/// <summary>
		/// Field initializers run before this body, so the name scope and every ElementNameSubject
		/// already exist when InitializeRCTRoot starts and can receive elements during that call.
		/// </summary>
		public _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC34()
		{
			this.InitializeRCTRoot();
		}

		/// <summary>
		/// Each instance gets its own NameScope, so name lookups here are kept apart from those of
		/// other instances of this dictionary.
		/// </summary>
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();

		/// <summary>
		/// Each numbered slot is only a holder field plus a setter. Assigning an element builds a
		/// fresh ComponentHolder around it, and a second assignment replaces the holder instead of
		/// updating it. Nothing in this class reads the holder back.
		/// </summary>
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder;
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_0
		{
			// Assigning null still creates a holder, one that wraps null, so the slot is never
			// reset to an empty field by this setter.
			set {_component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder;
		private global::Microsoft.UI.Xaml.Controls.ColumnDefinition _component_1
		{
			set {_component_1_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_2_Holder;
		private global::Microsoft.UI.Xaml.Controls.Viewbox _component_2
		{
			set {_component_2_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_3_Holder;
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter _component_3
		{
			set {_component_3_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_4_Holder;
		private global::Microsoft.UI.Xaml.Controls.TextBlock _component_4
		{
			set {_component_4_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_5_Holder;
		private global::Microsoft.UI.Xaml.Controls.Grid _component_5
		{
			set {_component_5_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_6_Holder;
		private global::Microsoft.UI.Xaml.Controls.Grid _component_6
		{
			set {_component_6_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_7_Holder;
		private global::Microsoft.UI.Xaml.Controls.Grid _component_7
		{
			set {_component_7_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(value);}
		}

		/// <summary>
		/// The subject is built once and stays the same object. Setting ElementInstance changes
		/// only what it points to. Anything that took this subject earlier sees later assignments
		/// without needing the subject to be replaced.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseRotateExpandedStoryboardSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		/// <summary>
		/// Setting this storyboard, like every named setter below, forwards the value straight to
		/// its subject. Assigning again overwrites the previous instance.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.Animation.Storyboard ExpandCollapseRotateExpandedStoryboard
		{
			set { _ExpandCollapseRotateExpandedStoryboardSubject.ElementInstance = value; }
		}
		/// <summary>
		/// Sets only a lower bound: the grid can still grow past 40 but is never laid out narrower.
		/// Width, Height and other properties stay as they were.
		/// </summary>
		private static void ApplyChanges6(Microsoft.UI.Xaml.Controls.Grid c1142)
		{
			c1142.MinWidth = 40;
		}
		/// <summary>
		/// The collapsed storyboard has its own subject, apart from the expanded one, so each can
		/// be assigned and looked up without affecting the other.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseRotateCollapsedStoryboardSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Media.Animation.Storyboard ExpandCollapseRotateCollapsedStoryboard
		{
			set { _ExpandCollapseRotateCollapsedStoryboardSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _RevealBorderSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Border RevealBorder
		{
			set { _RevealBorderSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _SelectionIndicatorSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Shapes.Rectangle SelectionIndicator
		{
			set { _SelectionIndicatorSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconColumnSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.ColumnDefinition IconColumn
		{
			set { _IconColumnSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter Icon
		{
			set { _IconSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconBoxSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Viewbox IconBox
		{
			set { _IconBoxSubject.ElementInstance = value; }
		}
		/// <summary>
		/// Thickness takes left, top, right and bottom in that order. Here that is 12 on the left,
		/// 0 vertically and 8 on the right, so 20 units of horizontal space are added around the
		/// presenter.
		/// </summary>
		private static void ApplyChanges9(Microsoft.UI.Xaml.Controls.ContentPresenter c1146)
		{
			c1146.Margin = new global::Microsoft.UI.Xaml.Thickness(12,0,8,0);
		}
		/// <summary>
		/// Uses the same 12,0,8,0 thickness as ApplyChanges9. A Viewbox given this margin and a
		/// ContentPresenter given the ApplyChanges9 margin get identical outer spacing.
		/// </summary>
		private static void ApplyChanges10(Microsoft.UI.Xaml.Controls.Viewbox c1147)
		{
			c1147.Margin = new global::Microsoft.UI.Xaml.Thickness(12,0,8,0);
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentPresenterSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter ContentPresenter
		{
			set { _ContentPresenterSubject.ElementInstance = value; }
		}
		/// <summary>
		/// Pads 8 on both sides and 0 on top and bottom. Horizontal spacing is 16 in total,
		/// compared with 20 from the 12,0,8,0 margins above.
		/// </summary>
		private static void ApplyChanges11(Microsoft.UI.Xaml.Controls.ContentPresenter c1148)
		{
			c1148.Margin = new global::Microsoft.UI.Xaml.Thickness(8,0,8,0);
		}
		/// <summary>
		/// Only vertical alignment changes. Horizontal alignment and text settings stay as they
		/// were on the TextBlock passed in.
		/// </summary>
		private static void ApplyChanges12(Microsoft.UI.Xaml.Controls.TextBlock c1150)
		{
			c1150.VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center;
		}
		/// <summary>
		/// The subject stores the RotateTransform object itself rather than a copy of an angle. A
		/// value later set on that transform is therefore visible through this subject.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronRotateTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Media.RotateTransform ExpandCollapseChevronRotateTransform
		{
			set { _ExpandCollapseChevronRotateTransformSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ExpandCollapseChevronSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Grid ExpandCollapseChevron
		{
			set { _ExpandCollapseChevronSubject.ElementInstance = value; }
		}
		/// <summary>
		/// Fixes both dimensions, giving a 48 by 40 box. Because the sizes are exact rather than
		/// minimums, content larger than 48 by 40 does not widen or heighten the grid.
		/// </summary>
		private static void ApplyChanges13(Microsoft.UI.Xaml.Controls.Grid c1151)
		{
			c1151.Height = 40;
			c1151.Width = 48;
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentGridSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Grid ContentGrid
		{
			set { _ContentGridSubject.ElementInstance = value; }
		}
		/// <summary>
		/// Combines fixed and minimum sizes. Width 200 is the requested size and MinWidth 48 is the
		/// floor, so if Width is later lowered below 48, layout still keeps the grid at 48. The
		/// single-value CornerRadius gives all four corners a radius of 4. The height of 40 matches
		/// ApplyChanges13.
		/// </summary>
		private static void ApplyChanges14(Microsoft.UI.Xaml.Controls.Grid c1152)
		{
			c1152.CornerRadius = new global::Microsoft.UI.Xaml.CornerRadius(4);
			c1152.Height = 40;
			c1152.MinWidth = 48;
			c1152.Width = 200;
		}
		/// <summary>
		/// Nested grids each get their own subject, so an inner grid and an outer grid can be
		/// assigned independently even though they share a type.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PresenterContentRootGridSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Grid PresenterContentRootGrid
		{
			set { _PresenterContentRootGridSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _LayoutRootSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Controls.Grid LayoutRoot
		{
			set { _LayoutRootSubject.ElementInstance = value; }
		}
		/// <summary>
		/// VisualState and VisualStateGroup objects are stored through the same ElementNameSubject
		/// pattern as layout elements. State objects can therefore be looked up by name like any
		/// other element.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _EnabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState Enabled
		{
			set { _EnabledSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState Disabled
		{
			set { _DisabledSubject.ElementInstance = value; }
		}
		/// <summary>
		/// A group slot is independent of its states' slots. Assigning DisabledStates does not fill
		/// Enabled or Disabled, which need their own assignments.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualStateGroup DisabledStates
		{
			set { _DisabledStatesSubject.ElementInstance = value; }
		}
		/// <summary>
		/// The focus-related states each have a separate subject. Replacing one, for example
		/// Focused, leaves Unfocused and PointerFocused pointing at their earlier instances.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _FocusedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState Focused
		{
			set { _FocusedSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _UnfocusedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState Unfocused
		{
			set { _UnfocusedSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerFocusedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState PointerFocused
		{
			set { _PointerFocusedSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _FocusStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualStateGroup FocusStates
		{
			set { _FocusStatesSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconVisibleSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState IconVisible
		{
			set { _IconVisibleSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconCollapsedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState IconCollapsed
		{
			set { _IconCollapsedSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualStateGroup IconStates
		{
			set { _IconStatesSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronHiddenSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState ChevronHidden
		{
			set { _ChevronHiddenSubject.ElementInstance = value; }
		}
		/// <summary>
		/// The open and closed variants are distinct VisualState slots, so each keeps its own
		/// instance and can be replaced separately.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronVisibleOpenSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState ChevronVisibleOpen
		{
			set { _ChevronVisibleOpenSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronVisibleClosedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState ChevronVisibleClosed
		{
			set { _ChevronVisibleClosedSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ChevronStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualStateGroup ChevronStates
		{
			set { _ChevronStatesSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NotClosedCompactAndTopLevelItemSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState NotClosedCompactAndTopLevelItem
		{
			set { _NotClosedCompactAndTopLevelItemSubject.ElementInstance = value; }
		}
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ClosedCompactAndTopLevelItemSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualState ClosedCompactAndTopLevelItem
		{
			set { _ClosedCompactAndTopLevelItemSubject.ElementInstance = value; }
		}
		/// <summary>
		/// This group, like every other setter here, only records the instance. No state is
		/// selected or applied by this class.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PaneAndTopLevelItemStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.VisualStateGroup PaneAndTopLevelItemStates
		{
			set { _PaneAndTopLevelItemStatesSubject.ElementInstance = value; }
		}
	}
}
