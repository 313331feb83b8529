/*
 * Base cell whose PrepareCell builds the view once through CreateControl, then on each later call
 * runs OnReusing before rebinding and passing the new data to OnDataChanged.
 */
using Xamarin.Forms;

namespace EvdaLor.Controls.Collections
{
    public abstract class FastCell : ViewCell
    {
        public static IFastCellCache FastCellCache { get; set; }
        protected abstract void CreateControl();
        protected abstract void OnDataChanged(object data);
        protected abstract void OnReusing();
        public bool IsInitialized { get; private set; }

        public void PrepareCell(object data = null)
        {
            if (!IsInitialized)
            {
                // On first use a null argument keeps the existing BindingContext.
                BindingContext = data ?? BindingContext;
                CreateControl();
                IsInitialized = true;
                OnDataChanged(BindingContext);
                return;
            }
            OnReusing();
            BindingContext = data;
            OnDataChanged(data);
        }
    }
}
