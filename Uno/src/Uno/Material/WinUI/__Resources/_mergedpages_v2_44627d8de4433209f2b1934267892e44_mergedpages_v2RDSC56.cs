#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
#pragma warning disable 162 // unreachable code
#nullable enable

namespace Uno.Material.WinUI.__Resources
{
	sealed partial class _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC56 
	{
		/// <summary>
		/// NoInlining stops the JIT from folding this constructor into its callers, so it stays a
		/// separate method. It does not change what the constructor does.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC56()
		{
			// C# runs every field initializer before this line. The name scope, all nine holders
			// and all thirty subjects are therefore non-null when InitializeComponent starts, and
			// any setter it calls can use them right away.
			InitializeComponent();
		}
		/// <summary>
		/// One name scope shared by all nine _component_N setters. Each setter looks up its entry
		/// here with GetPair, so all nine entries live in this single scope instance.
		/// </summary>
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
		/// <summary>
		/// Holders 0 to 8 each pair with the _component_N setter of the same index. For example,
		/// _component_3 passes _component_3_Holder with the key
		/// "PlaceholderElement_CompositeTransform". Each setter passes its holder together with its
		/// key.
		/// </summary>
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		/// <summary>
		/// Each holder is a separate object from the start, so no two setters hand the same holder
		/// to GetPair.
		/// </summary>
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_2_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_3_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_4_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_5_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_6_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_7_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_8_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();
		/// <summary>
		/// One subject per named setter below, thirty in all, and each is written only by the
		/// setter with the matching name. Because it is created up front, a reference taken before
		/// the element exists is the same object whose Subject is filled in later.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _IconPresenterSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentElement_CompositeTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ContentElementSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PlaceholderElement_CompositeTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PlaceholderElementSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _HeaderElement_CompositeTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _HeaderElementSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DeleteButtonSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NormalBorderSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _FocusedBorder_ScaleTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _FocusedBorderSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _RootSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NormalSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PointerOverSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _DisabledSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _FocusedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CommonStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ButtonVisibleSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ButtonCollapsedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ButtonStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _HeaderNotEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _HeaderEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _HeaderStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PlaceholderNotEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PlaceholderEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PlaceholderStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _TextNotEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _TextEmptySubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _TextStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();

		/// <summary>
		/// Setter only, with no getter, so a component can be handed in through this property but
		/// never read back through it.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter _component_0
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// GetPair finds the __nameScope entry for this holder and the key "IconPresenter",
				// and the assigned value becomes that entry's Value. There is no null check here,
				// so null is passed on unchanged.
				__nameScope.GetPair(_component_0_Holder, "IconPresenter").Value = value;
			}
		}
		/// <summary>
		/// Same pattern as _component_0: only the holder, the key string and the declared value
		/// type change from one setter to the next.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.TextBlock _component_1
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// The key is a literal string compared as written, so renaming it changes which
				// entry of the scope this value lands in.
				__nameScope.GetPair(_component_1_Holder, "ContentElement_CompositeTransform").Value = value;
			}
		}
		private global::Microsoft.UI.Xaml.Controls.Button _component_2
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_2_Holder, "ContentElement").Value = value;
			}
		}
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_3
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_3_Holder, "PlaceholderElement_CompositeTransform").Value = value;
			}
		}
		private global::Microsoft.UI.Xaml.Shapes.Rectangle _component_4
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_4_Holder, "PlaceholderElement").Value = value;
			}
		}
		/// <summary>
		/// _component_5 through _component_8 all take DoubleAnimation values. They differ only in
		/// the holder and key they pass to GetPair.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation _component_5
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// The key here is the only one among the nine that names an x-axis animation, and
				// the _component_8 key names a y-axis one.
				__nameScope.GetPair(_component_5_Holder, "PlaceholderElement_CompositeTransform_scale_x_Animation").Value = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation _component_6
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_6_Holder, "HeaderElement_CompositeTransform").Value = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation _component_7
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_7_Holder, "HeaderElement").Value = value;
			}
		}
		/// <summary>
		/// The last of the nine holder-backed setters. Adding a tenth would need its own
		/// ComponentHolder field above so that it gets a distinct holder.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation _component_8
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				__nameScope.GetPair(_component_8_Holder, "HeaderElement_CompositeTransform_scale_y_Animation").Value = value;
			}
		}
		/// <summary>
		/// The named setters below all follow one pattern. Assigning stores value into the Subject
		/// of the matching subject field and touches nothing else, so setting one never changes
		/// another.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ContentPresenter IconPresenter
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Writes into the subject created at construction rather than replacing it, so
				// anything already holding _IconPresenterSubject keeps the same object.
				_IconPresenterSubject.Subject = value;
			}
		}
		/// <summary>
		/// Takes a CompositeTransform, a transform object rather than an element, yet it is stored
		/// in a subject exactly like the elements.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.CompositeTransform ContentElement_CompositeTransform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ContentElement_CompositeTransformSubject.Subject = value;
			}
		}
		/// <summary>
		/// Declared as ScrollViewer. The subject itself is not typed, so the property type alone
		/// decides what may be assigned.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.ScrollViewer ContentElement
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ContentElementSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.CompositeTransform PlaceholderElement_CompositeTransform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PlaceholderElement_CompositeTransformSubject.Subject = value;
			}
		}
		/// <summary>
		/// PlaceholderElement and HeaderElement both take a TextBlock. Each has its own transform
		/// setter just above it, with a separate subject.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.TextBlock PlaceholderElement
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PlaceholderElementSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.Media.CompositeTransform HeaderElement_CompositeTransform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_HeaderElement_CompositeTransformSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.Controls.TextBlock HeaderElement
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_HeaderElementSubject.Subject = value;
			}
		}
		/// <summary>
		/// Holds a Button. Setting it does not touch either ButtonStates subject, which are filled
		/// only through their own setters.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.Button DeleteButton
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_DeleteButtonSubject.Subject = value;
			}
		}
		/// <summary>
		/// NormalBorder and FocusedBorder both take a Rectangle. FocusedBorder also has a
		/// ScaleTransform setter with its own subject, while NormalBorder has none.
		/// </summary>
		private global::Microsoft.UI.Xaml.Shapes.Rectangle NormalBorder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_NormalBorderSubject.Subject = value;
			}
		}
		/// <summary>
		/// Takes a ScaleTransform, not the CompositeTransform used by the content, placeholder and
		/// header transform setters.
		/// </summary>
		private global::Microsoft.UI.Xaml.Media.ScaleTransform FocusedBorder_ScaleTransform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_FocusedBorder_ScaleTransformSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.Shapes.Rectangle FocusedBorder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_FocusedBorderSubject.Subject = value;
			}
		}
		/// <summary>
		/// Holds the Grid named Root. Like every other named setter, it only fills its subject and
		/// does nothing to the other elements.
		/// </summary>
		private global::Microsoft.UI.Xaml.Controls.Grid Root
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_RootSubject.Subject = value;
			}
		}
		/// <summary>
		/// Normal through Focused take VisualState values and are followed by CommonStates, a
		/// VisualStateGroup. The same states-then-group order repeats for the Button, Header,
		/// Placeholder and Text sets, each with two states.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState Normal
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_NormalSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState PointerOver
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PointerOverSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Pressed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PressedSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Disabled
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_DisabledSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState Focused
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_FocusedSubject.Subject = value;
			}
		}
		/// <summary>
		/// Stores the group object itself. Setting it does not set or link the five state subjects
		/// above, each of which must be assigned through its own setter.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualStateGroup CommonStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_CommonStatesSubject.Subject = value;
			}
		}
		/// <summary>
		/// First of the two-state sets. ButtonVisible and ButtonCollapsed each have their own
		/// subject, separate from the ButtonStates group subject.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState ButtonVisible
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ButtonVisibleSubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState ButtonCollapsed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ButtonCollapsedSubject.Subject = value;
			}
		}
		/// <summary>
		/// Group setter for the Button pair. As with CommonStates, filling this subject leaves the
		/// two state subjects untouched.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualStateGroup ButtonStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_ButtonStatesSubject.Subject = value;
			}
		}
		/// <summary>
		/// HeaderNotEmpty and HeaderEmpty follow the same two-state layout, with a separate subject
		/// for HeaderStates below.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState HeaderNotEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_HeaderNotEmptySubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState HeaderEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_HeaderEmptySubject.Subject = value;
			}
		}
		/// <summary>
		/// Group setter for the Header pair, stored independently of its two states.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualStateGroup HeaderStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_HeaderStatesSubject.Subject = value;
			}
		}
		/// <summary>
		/// PlaceholderNotEmpty and PlaceholderEmpty form the next pair. Their subjects are the only
		/// ones these two setters write.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState PlaceholderNotEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PlaceholderNotEmptySubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState PlaceholderEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PlaceholderEmptySubject.Subject = value;
			}
		}
		/// <summary>
		/// Group setter for the Placeholder pair, filled on its own like the other groups.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualStateGroup PlaceholderStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_PlaceholderStatesSubject.Subject = value;
			}
		}
		/// <summary>
		/// TextNotEmpty and TextEmpty are the last state pair, each stored in its own subject.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualState TextNotEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_TextNotEmptySubject.Subject = value;
			}
		}
		private global::Microsoft.UI.Xaml.VisualState TextEmpty
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_TextEmptySubject.Subject = value;
			}
		}
		/// <summary>
		/// Last named setter. Its subject, _TextStatesSubject, is the final one of the thirty
		/// declared at the top.
		/// </summary>
		private global::Microsoft.UI.Xaml.VisualStateGroup TextStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// As with every named setter, the only effect is the Subject assignment, so the
				// order in which these setters are called does not matter to this class.
				_TextStatesSubject.Subject = value;
			}
		}
	}
}
#pragma warning restore 108
#pragma warning restore 114
#pragma warning restore 162
