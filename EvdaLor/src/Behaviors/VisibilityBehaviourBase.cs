/*
 * Base for behaviors that show or hide a VisualElement through a subclass hook and report before
 * and after through an optional delegate. Attaching stores the element and mirrors its
 * BindingContext so the behavior's bindable properties can bind. It then applies the element's
 * current visibility without animation. Changing IsVisible runs the hook with animation. Size
 * changes reapply the current state instantly, so offsets follow the new size. Delegate callbacks
 * fire only for animated changes and at attach, not for resizes or detach.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace EvdaLor.Behaviors
{
	/// <summary>
	/// Every method is an empty virtual, so a subclass overrides only the notifications it needs.
	/// </summary>
	public abstract class VisibilityBehaviourDelegate
	{
		public virtual void OnWillShow() { }
		public virtual void OnDidShow() { }

		public virtual void OnWillHide() { }
		public virtual void OnDidHide() { }
	}

	public abstract class VisibilityBehaviourBase : Behavior<VisualElement>
	{
		public static readonly BindableProperty DelegateProperty = BindableProperty.Create(
				   propertyName: "Delegate",
				   returnType: typeof(VisibilityBehaviourDelegate),
				   declaringType: typeof(VisibilityBehaviourBase),
				   defaultValue: null,
				   defaultBindingMode: BindingMode.OneWay);

		public static BindableProperty IsVisibleProperty = BindableProperty.Create(
				   propertyName: "IsVisible",
				   returnType: typeof(bool),
				   declaringType: typeof(VisibilityBehaviourBase),
				   defaultValue: true,
				   defaultBindingMode: BindingMode.OneWay,
				   propertyChanged: OnIsVisibleChanged);


		public VisibilityBehaviourDelegate Delegate
		{
			get { return (VisibilityBehaviourDelegate)GetValue(DelegateProperty); }
			set { SetValue(DelegateProperty, value); }
		}

		public bool IsVisible
		{
			get { return (bool)GetValue(IsVisibleProperty); }
			set { SetValue(IsVisibleProperty, value); }
		}

		private VisualElement element;

		protected override void OnAttachedTo(VisualElement view)
		{
			element = view;
			element.BindingContextChanged += OnElementBindingContextChanged;
			element.SizeChanged += OnElementSizeChanged;

			BindingContext = element.BindingContext;
			base.OnAttachedTo(view);

			UpdateVisibility(element.IsVisible, false, true);
		}

		protected override void OnDetachingFrom(VisualElement view)
		{
			element.BindingContextChanged -= OnElementBindingContextChanged;
			element.SizeChanged -= OnElementSizeChanged;
			BindingContext = null;

			// This call must come before element is cleared, because UpdateVisibility passes the
			// field to the hook when it starts.
			UpdateVisibility(element.IsVisible, false, false);
			element = null;

			base.OnDetachingFrom(view);
		}

		private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as VisibilityBehaviourBase).UpdateVisibility((bool)newValue, true, false);
		}

		private void OnElementBindingContextChanged(object sender, EventArgs eventArgs)
		{
			BindingContext = element.BindingContext;
		}

		private void OnElementSizeChanged(object sender, EventArgs eventArgs)
		{
			UpdateVisibility(element.IsVisible, false, false);
		}

		/// <summary>
		/// This is async void, so callers never wait for it. The Did callbacks run only after the
		/// awaited hook finishes, for example after the 250 ms slide in the bar subclass.
		/// </summary>
		private async void UpdateVisibility(bool isVisible, bool shouldAnimate, bool isAttachedNow)
		{
			if (shouldAnimate || isAttachedNow)
			{
				if (isVisible)
				{
					Delegate?.OnWillShow();
				}
				else
				{
					Delegate?.OnWillHide();
				}
			}

			await UpdateVisibilityOverride(element, isVisible, shouldAnimate);

			if (shouldAnimate || isAttachedNow)
			{
				if (isVisible)
				{
					Delegate?.OnDidShow();
				}
				else
				{
					Delegate?.OnDidHide();
				}
			}
		}

		protected abstract Task UpdateVisibilityOverride(VisualElement element, bool isVisible, bool shouldAnimate);
	}
}
