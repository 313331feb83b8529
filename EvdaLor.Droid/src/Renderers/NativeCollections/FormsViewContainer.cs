/*
 * Hosts the native view of one Xamarin.Forms renderer inside an Android ViewGroup, so a Forms view
 * can sit in a native list as a cell or header. On measure it asks the Forms element for a size,
 * lays the element out at that size and reports the result to Android. On layout it lets the child
 * renderer arrange itself.
 */
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Views;
using EvdaLor.Droid.Infrastructure;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace EvdaLor.Droid.Renderers.NativeCollections
{
	internal class FormsViewContainer : ViewGroup, ICellView
	{
		private IVisualElementRenderer child;
		/// <summary>
		/// When true, the parent's height constrains the Forms size request; otherwise height is
		/// unbounded and the element gets its natural height.
		/// </summary>
		private readonly bool isDirectHeight;

		public FormsViewContainer(Context context, bool isDirectHeight = false) : base(context)
		{
			this.isDirectHeight = isDirectHeight;
		}

		public IVisualElementRenderer Child
		{
			// Only a setter: the previous renderer's view is removed before the new one is added,
			// so at most one child is attached, and null leaves the container empty.
			set
			{
				if (child != null)
				{
					RemoveView(child.ViewGroup);
				}

				child = value;

				if (value != null)
				{
					AddView(value.ViewGroup);
				}
			}
		}


		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			if (child == null)
			{
				SetMeasuredDimension(0, 0);
				return;
			}

			var vw = child.Element;

			double widthDp = widthMeasureSpec.GetDpFromMeasureSpec();
			double heightDp = heightMeasureSpec.GetDpFromMeasureSpec();

			SizeRequest size = child.Element.GetSizeRequest(widthDp, isDirectHeight ? heightDp : double.PositiveInfinity);

			// Laying the element out at its requested size fills its Width and Height, which the
			// next two lines read.
			child.Element.Layout(new Rectangle(0, 0, size.Request.Width, size.Request.Height));

			int width = vw.Width.MakeMeasureSpec(MeasureSpecMode.Exactly);
			int height = vw.Height.MakeMeasureSpec(MeasureSpecMode.Exactly);

			child.ViewGroup.Measure(widthMeasureSpec, heightMeasureSpec);

			SetMeasuredDimension(width, height);
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			child?.UpdateLayout();
		}

		public void UpdateData(object data)
		{
			// Requires Child to have been set; the Forms bindings then refresh from the new
			// context.
			child.Element.BindingContext = data;
		}

		public void PopulateLayout()
		{
		}
	}
}
