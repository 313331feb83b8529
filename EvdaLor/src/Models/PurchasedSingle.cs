using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvdaLor.DataModel;
using EvdaLor.Localization;
using EvdaLor.Models.Reader;
using EvdaLor.Mvvm;
using EvdaLor.Services;
using EvdaLor.Utils;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Models
{
    /// <summary>
    /// A single the user owns: its content (pages, frames, hidden objects), reading state and the
    /// download of its pages. The content service fills the content; downloading goes through the
    /// ISingleFileManager set with SetFileManager.
    /// </summary>
    public class PurchasedSingle : ObservableObject
    {
        /// <summary>
        /// Binary megabyte, as in Single.DisplayFileSize.
        /// </summary>
        private const long MB = 1048576;

        private readonly IPrivateContentService contentService;
        private ISingleFileManager fileManager;
        private Single single;
        private List<Page> pages = new List<Page>();
        private List<Frame> frames = new List<Frame>();
        private List<HiddenObject> hiddenObjects = new List<HiddenObject>();
        private ReadingState readingState;
        private long remoteSize;

        public PurchasedSingle(IPrivateContentService contentService)
        {
            this.contentService = contentService;
        }

        public Single Single
        {
            get { return single; }
            set { SetProperty(ref single, value); }
        }

        public int SingleId => single?.Id ?? 0;

        /// <summary>
        /// Replacing the pages recounts the download progress.
        /// </summary>
        public List<Page> Pages
        {
            get { return pages; }
            set
            {
                pages = value ?? new List<Page>();
                OnPropertyChanged();
                fileManager?.RaiseUpdateState();
            }
        }

        public List<Frame> Frames
        {
            get { return frames; }
            set { SetProperty(ref frames, value ?? new List<Frame>()); }
        }

        public List<HiddenObject> HiddenObjects
        {
            get { return hiddenObjects; }
            set { SetProperty(ref hiddenObjects, value ?? new List<HiddenObject>()); }
        }

        public ReadingState ReadingState
        {
            get { return readingState; }
            set { SetProperty(ref readingState, value); }
        }

        /// <summary>
        /// Size of the whole content in bytes, as the server reports it.
        /// </summary>
        public long RemoteSize
        {
            get { return remoteSize; }
            set
            {
                if (SetProperty(ref remoteSize, value))
                {
                    OnPropertyChanged(nameof(DisplayFileSize));
                }
            }
        }

        /// <summary>
        /// RemoteSize in megabytes truncated to hundredths, e.g. "1.50 MB"; null while the size is
        /// unknown, so callers can fall back to the catalogue size.
        /// </summary>
        public string DisplayFileSize
        {
            get
            {
                if (RemoteSize <= 0)
                {
                    return null;
                }
                var valueIn100Mb = RemoteSize * 100 / MB;
                return string.Format(AppResources.SingleFileSizeFormat, valueIn100Mb / 100 + "." + (valueIn100Mb % 100).ToString("00"));
            }
        }

        /// <summary>
        /// Null until a file manager is set.
        /// </summary>
        public ProgressReporter DownloadProgress => fileManager?.Progress;

        /// <summary>
        /// Replaces the file manager; the old one stops and lets go of this single.
        /// </summary>
        public void SetFileManager(ISingleFileManager manager)
        {
            if (fileManager == manager)
            {
                return;
            }
            fileManager?.Unregister();
            fileManager = manager;
            OnPropertyChanged(nameof(DownloadProgress));
        }

        /// <summary>
        /// Takes the updated catalogue object and moves the back-link from the old one to it.
        /// </summary>
        public void UpdateSingle(Single newSingle)
        {
            var old = single;
            if (old != null && !ReferenceEquals(old, newSingle) && old.PurchasedSingle == this)
            {
                old.PurchasedSingle = null;
            }
            single = newSingle;
            if (newSingle != null)
            {
                newSingle.PurchasedSingle = this;
            }
            // The same object may have been updated in place, so listeners are told either way.
            OnPropertyChanged(nameof(Single));
        }

        /// <summary>
        /// Loads the page list first when there is none yet, then starts downloading every page.
        /// False when the content could not be had.
        /// </summary>
        public async Task<bool> StartDownloadContent()
        {
            var manager = fileManager;
            if (manager == null)
            {
                return false;
            }
            if (pages.Count == 0)
            {
                manager.SetRequestPagedState();
                bool loaded;
                try
                {
                    loaded = await contentService.LoadSingleContentAsync(SingleId);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    loaded = false;
                }
                if (!loaded || pages.Count == 0)
                {
                    manager.RaiseUpdateState();
                    return false;
                }
            }
            manager.StartDownload();
            return true;
        }

        public void PauseDownload()
        {
            fileManager?.PauseDownload();
        }

        /// <summary>
        /// Stops downloading and deletes the downloaded files and the stored content; the single
        /// stays purchased and can be downloaded again.
        /// </summary>
        public void DropContent()
        {
            fileManager?.DeleteContent();
            contentService.DeleteSingleContent(SingleId);
            fileManager?.RaiseUpdateState();
        }

        /// <summary>
        /// The reader asks for a file it is about to show, ahead of the others.
        /// </summary>
        public void DownloadPage(ReaderFile file)
        {
            fileManager?.ForceDownload(file);
        }

        /// <summary>
        /// Image of the file holding the printed page pageNumber, downloaded first if needed.
        /// Never throws: a failure comes back as an unsuccessful response.
        /// </summary>
        public async Task<Response<byte[]>> GetPageImageAsync(int pageNumber)
        {
            try
            {
                if (fileManager == null)
                {
                    return Response.Error<byte[]>(AppResources.SingleContentError);
                }
                if (pages.Count == 0 && !await contentService.LoadSingleContentAsync(SingleId))
                {
                    return Response.Error<byte[]>(AppResources.SingleContentError);
                }
                var bytes = await fileManager.GetPageImageAsync(pageNumber);
                return bytes == null || bytes.Length == 0
                    ? Response.Error<byte[]>(AppResources.SingleContentError)
                    : Response.Success(bytes);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return Response.Error<byte[]>(AppResources.SingleContentError);
            }
        }

        /// <summary>
        /// Called after the stored pages were replaced by a newer version.
        /// </summary>
        public void RaiseContentUpdated()
        {
            OnPropertyChanged(nameof(Pages));
            fileManager?.RaiseUpdateState();
        }

        /// <summary>
        /// Stores a page whose file was just downloaded or deleted.
        /// </summary>
        internal void SavePageState(Page page)
        {
            contentService.UpdatePageState(page);
        }

        /// <summary>
        /// Stores a hidden object whose image was just downloaded or deleted.
        /// </summary>
        internal void SaveHiddenObjectState(HiddenObject hiddenObject)
        {
            contentService.UpdateHiddenObject(hiddenObject);
        }
    }
}
