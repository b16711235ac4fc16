/*
 * Collects seventeen named parts of a XAML resource, including a rectangle, a border, a row
 * definition, grids, an icon presenter with its viewbox, and visual states and groups, by handing
 * one callback per part to XamlApply_3. Each callback takes an element, registers it in a private
 * NameScope under a fixed string and passes it to a setter-only property. Each property keeps the
 * element in its own ElementNameSubject, created on first non-null use. Both the scope and those
 * subject fields are instance state.
 */
using System.Runtime.CompilerServices;
using Windows.Foundation;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Shapes;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Media.Media3D;
using Microsoft.UI.Xaml.Interop;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;


namespace Uno.Material.WinUI.__Resources
{
	/// <summary>
	/// The CreateNewOnMetadataUpdate attribute makes a metadata update supply a new version of this
	/// type instead of editing the existing one in place.
	/// </summary>
	[global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]

	[global::System.CodeDom.Compiler.GeneratedCode("Uno.UI.XamlGenerator", "")]
	internal sealed class _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC35 
	{
		/// <summary>
		/// Holds name-to-element registrations for this instance only. It is created first in the
		/// constructor because every callback calls RegisterName on it.
		/// </summary>
		private global::Microsoft.UI.Xaml.NameScope __nameScope;
		/// <summary>
		/// Each subject field stays null until its property first gets a non-null element. After
		/// that the same subject instance is kept and only its Subject is replaced, so code that
		/// holds the field sees the latest element.
		/// </summary>
		private ElementNameSubject _PointerRectangleSubject;
		private ElementNameSubject _RevealBorderSubject;
		private ElementNameSubject _IconRowSubject;
		private ElementNameSubject _IconSubject;
		private ElementNameSubject _IconBoxSubject;
		private ElementNameSubject _ContentGridSubject;
		private ElementNameSubject _LayoutRootSubject;
		private ElementNameSubject _NormalSubject;
		private ElementNameSubject _PointerOverSubject;
		private ElementNameSubject _PressedSubject;
		private ElementNameSubject _SelectedSubject;
		private ElementNameSubject _PointerOverSelectedSubject;
		private ElementNameSubject _PressedSelectedSubject;
		private ElementNameSubject _PointerStatesSubject;
		private ElementNameSubject _EnabledSubject;
		private ElementNameSubject _DisabledSubject;
		private ElementNameSubject _DisabledStatesSubject;

		/// <summary>
		/// NoInlining keeps the constructor from being inlined into its callers by the JIT.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		
			public  _mergedpages_v1_c15678b9f7eb6ae0d4e176be633434fa_mergedpages_v1RDSC35() 
		{
			// Must run before any XamlApply_3 call, because the callbacks capture this field and
			// would dereference null if the scope were still unset.
			__nameScope = new global::Microsoft.UI.Xaml.NameScope();
			// Each call passes this instance and one callback. Where the callback runs, the
			// element goes first into the scope under a string equal to the property's name and
			// then into that property. Looking up "PointerRectangle" in the scope and reading
			// _PointerRectangleSubject.Subject therefore give the same object.
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1172) => 
			{
						__nameScope.RegisterName("PointerRectangle", c1172);
						PointerRectangle = c1172;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1173) => 
			{
						__nameScope.RegisterName("RevealBorder", c1173);
						RevealBorder = c1173;
					})
					;
			// IconRow is typed RowDefinition, so the scope holds a layout definition here as well
			// as visual elements.
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1176) => 
			{
						__nameScope.RegisterName("IconRow", c1176);
						IconRow = c1176;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1178) => 
			{
						__nameScope.RegisterName("Icon", c1178);
						Icon = c1178;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1179) => 
			{
						__nameScope.RegisterName("IconBox", c1179);
						IconBox = c1179;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1180) => 
			{
						__nameScope.RegisterName("ContentGrid", c1180);
						ContentGrid = c1180;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1181) => 
			{
						__nameScope.RegisterName("LayoutRoot", c1181);
						LayoutRoot = c1181;
					})
					;
			// From here on the callbacks deal with VisualState and VisualStateGroup objects. They
			// are registered in the same scope as the visual elements, so those names share one
			// namespace with them.
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1182) => 
			{
						__nameScope.RegisterName("Normal", c1182);
						Normal = c1182;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1183) => 
			{
						__nameScope.RegisterName("PointerOver", c1183);
						PointerOver = c1183;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1184) => 
			{
						__nameScope.RegisterName("Pressed", c1184);
						Pressed = c1184;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1185) => 
			{
						__nameScope.RegisterName("Selected", c1185);
						Selected = c1185;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1186) => 
			{
						__nameScope.RegisterName("PointerOverSelected", c1186);
						PointerOverSelected = c1186;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1187) => 
			{
						__nameScope.RegisterName("PressedSelected", c1187);
						PressedSelected = c1187;
					})
					;
			// PointerStates is a VisualStateGroup, and its setter only accepts that type, unlike
			// the VisualState properties around it.
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1188) => 
			{
						__nameScope.RegisterName("PointerStates", c1188);
						PointerStates = c1188;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1189) => 
			{
						__nameScope.RegisterName("Enabled", c1189);
						Enabled = c1189;
					})
					;
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1190) => 
			{
						__nameScope.RegisterName("Disabled", c1190);
						Disabled = c1190;
					})
					;
			// This is the last of the seventeen registrations. It pairs with the
			// _DisabledStatesSubject field.
			mergedpages_v1_c15678b9f7eb6ae0d4e176be633434faXamlApplyExtensions.XamlApply_3(this, (c1191) => 
			{
						__nameScope.RegisterName("DisabledStates", c1191);
						DisabledStates = c1191;
					})
					;
		}

		/// <summary>
		/// The property is write-only, so the element can be read back only through its subject
		/// field. Every property below follows the same pattern.
		/// </summary>
		private Rectangle PointerRectangle
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// If the stored element is already the same reference, nothing is written. If no
				// subject exists yet and the value is null, ReferenceEquals(null, null) is true,
				// so no subject is allocated. For example, assigning an element A twice creates
				// the subject once and sets Subject once.
				if ((!ReferenceEquals(_PointerRectangleSubject?.Subject, value)))
				{
					(_PointerRectangleSubject ?? (_PointerRectangleSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private Border RevealBorder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_RevealBorderSubject?.Subject, value)))
				{
					(_RevealBorderSubject ?? (_RevealBorderSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		/// <summary>
		/// The same check applies to this RowDefinition as to the visual elements: an unchanged
		/// reference leaves _IconRowSubject untouched.
		/// </summary>
		private RowDefinition IconRow
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_IconRowSubject?.Subject, value)))
				{
					(_IconRowSubject ?? (_IconRowSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private ContentPresenter Icon
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_IconSubject?.Subject, value)))
				{
					(_IconSubject ?? (_IconSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private Viewbox IconBox
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_IconBoxSubject?.Subject, value)))
				{
					(_IconBoxSubject ?? (_IconBoxSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private Grid ContentGrid
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_ContentGridSubject?.Subject, value)))
				{
					(_ContentGridSubject ?? (_ContentGridSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private Grid LayoutRoot
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_LayoutRootSubject?.Subject, value)))
				{
					(_LayoutRootSubject ?? (_LayoutRootSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		/// <summary>
		/// Normal is a VisualState, not a UIElement, yet it is stored in an ElementNameSubject the
		/// same way.
		/// </summary>
		private VisualState Normal
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_NormalSubject?.Subject, value)))
				{
					(_NormalSubject ?? (_NormalSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState PointerOver
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_PointerOverSubject?.Subject, value)))
				{
					(_PointerOverSubject ?? (_PointerOverSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState Pressed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_PressedSubject?.Subject, value)))
				{
					(_PressedSubject ?? (_PressedSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState Selected
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_SelectedSubject?.Subject, value)))
				{
					(_SelectedSubject ?? (_SelectedSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState PointerOverSelected
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_PointerOverSelectedSubject?.Subject, value)))
				{
					(_PointerOverSelectedSubject ?? (_PointerOverSelectedSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState PressedSelected
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_PressedSelectedSubject?.Subject, value)))
				{
					(_PressedSelectedSubject ?? (_PressedSelectedSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		/// <summary>
		/// If a different group instance is assigned later, the existing _PointerStatesSubject is
		/// reused and only its Subject changes.
		/// </summary>
		private VisualStateGroup PointerStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_PointerStatesSubject?.Subject, value)))
				{
					(_PointerStatesSubject ?? (_PointerStatesSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState Enabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_EnabledSubject?.Subject, value)))
				{
					(_EnabledSubject ?? (_EnabledSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualState Disabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if ((!ReferenceEquals(_DisabledSubject?.Subject, value)))
				{
					(_DisabledSubject ?? (_DisabledSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
		private VisualStateGroup DisabledStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A new subject is created lazily through the null-coalescing assignment only when
				// none exists yet. Assigning null after an element clears Subject but keeps the
				// subject instance.
				if ((!ReferenceEquals(_DisabledStatesSubject?.Subject, value)))
				{
					(_DisabledStatesSubject ?? (_DisabledStatesSubject = new ElementNameSubject())).Subject = value;
				}
			}
		}
	}
}
