/*
 * Wraps an FFImageLoading image view so that each Load cancels the previous request. Success,
 * error or cancellation is reported through callbacks passed with that load. The work returned by
 * Into is kept so it can be cancelled later and so its Finish event can be told apart from older
 * requests.
 */
using System;
using Android.Content;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace EvdaLor.Droid.Controls
{
    class MyImageViewAsync : ImageViewAsync
    {
        private IScheduledWork currentWork;
        private Action onSuccess;
        private Action onCancel;
        private Action onError;

        public MyImageViewAsync(Context context) : base(context)
        {
        }

        public bool HasError { get; private set; }

        public void Load(TaskParameter parameter, Action onSuccess = null, Action onCancel = null, Action onError = null)
        {
            HasError = false;
            this.onSuccess = onSuccess;
            this.onError = onError;
            this.onCancel = onCancel;
            currentWork?.Cancel();
            currentWork = parameter.Success(OnSuccess).Error(OnError).Finish(OnFinish).Into(this);
        }

        private void OnFinish(IScheduledWork scheduledWork)
        {
            // A Finish from a replaced request is ignored, so it cannot clear the newer work or
            // call its cancel callback.
            if (scheduledWork != currentWork)
                return;

            currentWork = null;

            if (scheduledWork.IsCancelled)
            {
                onCancel?.Invoke();
            }
        }

        private void OnError(Exception exception)
        {
            // HasError stays true until the next Load resets it.
            currentWork = null;
            HasError = true;
            onError?.Invoke();
        }

        private void OnSuccess(ImageInformation imageInformation, LoadingResult loadingResult)
        {
            onSuccess?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Exceptions from cancelling or from base disposal are logged, not thrown.
                currentWork?.Cancel();
                currentWork = null;
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                Utils.Logger.Error(e.ToString(), "Dispose");
            }
        }
    }
}
