/*
 * Wires named XAML elements, visual states and animations into the name-lookup objects of two
 * partial classes while each one's Build step runs. The first class keeps element-name subjects
 * for a scale transform, an ellipse, two visual states and their group. Its BuildScope passes each
 * object to those subjects, attaches the shared NameScope to the root grid and supplies callbacks
 * that set animation end values to 1.125. PressedStoryboardScope uses those callbacks to fill the
 * Pressed state's four-animation storyboard. The second class keeps one Border in a
 * ComponentHolder and lets a ComponentScope store it and hook its ActualThemeChanged event. Both
 * constructors turn binding tracking on globally for Build and turn it off afterwards.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Linq;
using global::System.Diagnostics;
using global::System.Runtime.CompilerServices;
using global::System.Threading.Tasks;
using global::System.Windows.Input;
using global::Microsoft.UI.Xaml;
using global::Microsoft.UI.Xaml.Automation;
using global::Microsoft.UI.Xaml.Controls;
using global::Microsoft.UI.Xaml.Controls.Primitives;
using global::Microsoft.UI.Xaml.Data;
using global::Microsoft.UI.Xaml.Documents;
using global::Microsoft.UI.Xaml.Input;
using global::Microsoft.UI.Xaml.Media;
using global::Microsoft.UI.Xaml.Media.Animation;
using Microsoft.UI.Xaml.Shapes;
using global::Microsoft.UI.Xaml.Navigation;
using Uno.Extensions;
using Uno;
using Uno.UI;
using Uno.UI.Xaml;
using Uno.UI.Xaml.Core;
using Uno.Disposables;
using Windows.ApplicationModel;
using Uno.UI.Xaml.Controls;
using Uno.Diagnostics.Eventing;
using Uno.Foundation;


namespace Uno.Material.WinUI.__Resources
{
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0005:Using directive is unnecessary.", Justification = "Some usings might be unnecessary depending on the generated code")]
	[global::System.CodeDom.Compiler.GeneratedCode("Uno.UI.XamlGenerator", "6.0.34.0")]
	internal sealed partial class _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC52
	{
		/// <summary>
		/// One name scope per instance, which BuildScope.ApplyRootGrid attaches to the root grid.
		/// </summary>
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new()
		;
		/// <summary>
		/// Each subject is created with the instance, so a lookup by element name can hold it
		/// before the element exists and receive the element when the matching setter runs.
		/// </summary>
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ScaleTransformSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _ClickEllipseSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _NormalSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _PressedSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();
		private global::Microsoft.UI.Xaml.Data.ElementNameSubject _CommonStatesSubject = new global::Microsoft.UI.Xaml.Data.ElementNameSubject();

		private global::Microsoft.UI.Xaml.Media.ScaleTransform ScaleTransform
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Assigning null skips the update only while the subject is still empty. A null
				// assigned after a real transform does reach the subject and clears it. The other
				// four setters below follow the same rule.
				if(value is null && _ScaleTransformSubject.Subject is null)
				{
					return;
				}

				_ScaleTransformSubject.Subject = value;
			}
		}

		private global::Microsoft.UI.Xaml.Shapes.Ellipse ClickEllipse
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if(value is null && _ClickEllipseSubject.Subject is null)
				{
					return;
				}

				_ClickEllipseSubject.Subject = value;
			}
		}

		private global::Microsoft.UI.Xaml.VisualState Normal
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if(value is null && _NormalSubject.Subject is null)
				{
					return;
				}

				_NormalSubject.Subject = value;
			}
		}

		private global::Microsoft.UI.Xaml.VisualState Pressed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if(value is null && _PressedSubject.Subject is null)
				{
					return;
				}

				_PressedSubject.Subject = value;
			}
		}

		private global::Microsoft.UI.Xaml.VisualStateGroup CommonStates
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				if(value is null && _CommonStatesSubject.Subject is null)
				{
					return;
				}

				_CommonStatesSubject.Subject = value;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC52()
		{
			// The flag is static on ResourceDictionary, so it affects every dictionary built while
			// it is true, not just this one. It has to be set before Build so objects created
			// there see it.
			global::Microsoft.UI.Xaml.ResourceDictionary.DefaultXamlBindingTrackingEnabled = true;
			this.Build();
			// Reset right after Build so dictionaries built later start with tracking off.
			;global::Microsoft.UI.Xaml.ResourceDictionary.DefaultXamlBindingTrackingEnabled = false;
		}
		[global::System.Serializable]
		private sealed class StaticApplyMethods
		{
			/// <summary>
			/// One shared instance, so its Apply methods can serve as callbacks without a new
			/// object per use.
			/// </summary>
			public static readonly StaticApplyMethods Instance = new StaticApplyMethods();
			/// <summary>
			/// Static and nullable, so these handlers start as null and are shared by all
			/// instances.
			/// </summary>
			public static mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler7? ContentPresenterHandler;
			public static mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler69? CanvasHandler;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			static StaticApplyMethods()
			{
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public StaticApplyMethods()
			{
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter contentPresenter)
			{
				// default for the object-typed Content is null, so the presenter starts empty.
				contentPresenter.Content = default;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyCanvas(global::Microsoft.UI.Xaml.Controls.Canvas canvas)
			{
				// Background becomes null, meaning no brush is set.
				canvas.Background = default;
			}
		}
		/// <summary>
		/// Carries the state that Build's callbacks need: the owning dictionary and the handler
		/// slots for states, animations and the state group.
		/// </summary>
		private sealed class BuildScope
		{
			/// <summary>
			/// Owner supplies the name scope in ApplyRootGrid, while __that receives the named
			/// elements; both fields must be set before any method here runs.
			/// </summary>
			public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC52 Owner;
			public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC52 __that;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler10? NormalStateHandler;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler28? AnimationHandler1;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler28? AnimationHandler2;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler28? AnimationHandler3;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler28? AnimationHandler4;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler10? PressedStateHandler;
			public mergedpages_v2_44627d8de4433209f2b1934267892e44XamlApplyExtensions.XamlApplyHandler11? CommonStatesHandler;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public BuildScope()
			{
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetScaleTransform(global::Microsoft.UI.Xaml.Media.ScaleTransform scaleTransform)
			{
				// Goes through the private setter, so the null-skip rule of ScaleTransform
				// applies.
				__that.ScaleTransform = scaleTransform;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetClickEllipse(global::Microsoft.UI.Xaml.Shapes.Ellipse clickEllipse)
			{
				__that.ClickEllipse = clickEllipse;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyRootGrid(global::Microsoft.UI.Xaml.Controls.Grid grid)
			{
				// Every element under this grid resolves names through the owner's one NameScope,
				// so all instances keep separate name sets.
				global::Microsoft.UI.Xaml.NameScope.SetNameScope(grid, Owner.__nameScope);
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetNormal(global::Microsoft.UI.Xaml.VisualState state)
			{
				__that.Normal = state;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetPressed(global::Microsoft.UI.Xaml.VisualState state)
			{
				__that.Pressed = state;
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyAnimation1(global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation animation)
			{
				// All four animations end at 1.125, which is 12.5 percent above a value of 1.0.
				animation.To = ((double)(1.125D));
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyAnimation2(global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation animation)
			{
				animation.To = ((double)(1.125D));
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyAnimation3(global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation animation)
			{
				animation.To = ((double)(1.125D));
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyAnimation4(global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation animation)
			{
				animation.To = ((double)(1.125D));
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetCommonStates(global::Microsoft.UI.Xaml.VisualStateGroup group)
			{
				__that.CommonStates = group;
			}
		}
		/// <summary>
		/// Builds the Pressed state's storyboard; pressedState and buildScope must both be assigned
		/// before ApplyStoryboard is called, or a NullReferenceException follows.
		/// </summary>
		private sealed class PressedStoryboardScope
		{
			public Microsoft.UI.Xaml.VisualState pressedState;
			public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC52.BuildScope buildScope;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public PressedStoryboardScope()
			{
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void ApplyStoryboard()
			{
				// Every animation gets the same base settings here, and the callback passed in
				// then sets its own values.
				global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation CreateAnimation(global::System.Action<global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation> apply)
				{
					// EnableDependentAnimation must be true for WinUI to run an animation that
					// updates on the UI thread. The duration string parses to 200 milliseconds.
					// CircleEase with EaseIn starts slowly and speeds up toward the end.
					var animation = new global::Microsoft.UI.Xaml.Media.Animation.DoubleAnimation() {EnableDependentAnimation = ((bool)(true)),Duration = global::Microsoft.UI.Xaml.Duration.Parse(("00:00:00.2000000")),EasingFunction = new global::Microsoft.UI.Xaml.Media.Animation.CircleEase() {EasingMode = global::Microsoft.UI.Xaml.Media.Animation.EasingMode.EaseIn},};
					// The callback runs after the base settings, so anything it sets, such as To,
					// wins over them.
					apply(animation);
					return animation;
				}

				// The four children keep the order ApplyAnimation1 to ApplyAnimation4. Assigning a
				// new Storyboard replaces any the state already had.
				pressedState.Storyboard = new global::Microsoft.UI.Xaml.Media.Animation.Storyboard() { Children = { CreateAnimation(buildScope.ApplyAnimation1), CreateAnimation(buildScope.ApplyAnimation2), CreateAnimation(buildScope.ApplyAnimation3), CreateAnimation(buildScope.ApplyAnimation4) }};
			}
		}
	}
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0005:Using directive is unnecessary.", Justification = "Some usings might be unnecessary depending on the generated code")]
	[global::System.CodeDom.Compiler.GeneratedCode("Uno.UI.XamlGenerator", "6.0.34.0")]
	internal sealed partial class _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC53
	{
		private global::Microsoft.UI.Xaml.NameScope __nameScope = new()
		;
		/// <summary>
		/// The holder is created with the instance, so it exists before the Border is assigned.
		/// </summary>
		private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder();

		private global::Microsoft.UI.Xaml.Controls.Border _component_0
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// Null into an empty holder does nothing.
				if(value is null && _component_0_Holder.Instance is null)
				{
					return;
				}

				// Null into a filled holder clears it explicitly and stops there.
				if(value is null && _component_0_Holder.Instance is not null)
				{
					_component_0_Holder.Instance = null;
					return;
				}

				// Any non-null Border replaces what the holder had.
				_component_0_Holder.Instance = value;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC53()
		{
			// The same global tracking switch as in the first class, set around this class's own
			// Build call.
			global::Microsoft.UI.Xaml.ResourceDictionary.DefaultXamlBindingTrackingEnabled = true;
			this.Build();
			;global::Microsoft.UI.Xaml.ResourceDictionary.DefaultXamlBindingTrackingEnabled = false;
		}
		/// <summary>
		/// Passes the built Border back to its owning instance; __that is the target used by both
		/// methods, so it must be set first.
		/// </summary>
		private sealed class ComponentScope
		{
			public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC53 __that;
			public _mergedpages_v2_44627d8de4433209f2b1934267892e44_mergedpages_v2RDSC53 Owner;

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ComponentScope()
			{
			}

			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SetComponent0(global::Microsoft.UI.Xaml.Controls.Border border)
			{
				// Goes through _component_0's setter, so the three null and non-null cases there
				// apply.
				__that._component_0 = border;
			}

			/// <summary>
			/// The cast throws InvalidCastException if e is not a Border. Each call adds one more
			/// subscription, so calling it twice for one element runs the handler twice per theme
			/// change.
			/// </summary>
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void SubscribeThemeChanged(global::Microsoft.UI.Xaml.FrameworkElement e, object @as)
			{
				((global::Microsoft.UI.Xaml.Controls.Border)e).ActualThemeChanged += __that._component_0_ActualThemeChanged;
			}
		}
	}
}
