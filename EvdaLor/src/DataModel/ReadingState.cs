/*
 * Keeps per-single reading progress in the SQLite table readingState, keyed by LocalizedSingleId.
 * PageNumber and TotalPages are the only setters that raise a change event. They raise it for
 * ReadingPercents, which is derived from both.
 */
using System;
using System.Collections.Generic;
using EvdaLor.ViewModels.Dialogs;
using Newtonsoft.Json;
using SQLite;

namespace EvdaLor.DataModel {
    [Table("readingState")]
    public class ReadingState : Mvvm.ObservableObject {
        /// <summary>
        /// Copies every property into a new instance; HiddenObjects is a reference, so the copy and
        /// the original share the same list.
        /// </summary>
        public ReadingState Clone() {
            return new ReadingState {
                IsRead = IsRead,
                LocalizedSingleId = LocalizedSingleId,
                ReadMode = ReadMode,
                FrameIndex = FrameIndex,
                PageMode = PageMode,
                PageNumber = PageNumber,
                FrameNumber = FrameNumber,
                IsOpened = IsOpened,
                LastOpenAt = LastOpenAt,
                LastTouchedAt = LastTouchedAt,
                PurchaseDate = PurchaseDate,
                TotalPages = TotalPages,
                HiddenObjects = HiddenObjects,
                Mode = Mode
            };
        }

        public bool IsRead { get; set; }

        [PrimaryKey]
        public int LocalizedSingleId { get; set; }

        public GeneralReadingMode Mode { get; set; }

        public ReaderReadMode ReadMode { get; set; }

        public int FrameIndex { get; set; }

        public ReaderPageMode PageMode { get; set; }

        public int PageNumber {
            get { return pageNumber; }
            // Raises ReadingPercents rather than PageNumber, so bindings to PageNumber itself are
            // not refreshed.
            set {
                pageNumber = value;
                OnPropertyChanged("ReadingPercents");
            }
        }

        public int FrameNumber { get; set; }

        public bool IsOpened { get; set; }

        public DateTime LastOpenAt { get; set; }

        public DateTime LastTouchedAt { get; set; }

        public DateTime PurchaseDate { get; set; }

        [Ignore]
        public int ReadingPercents {
            // Percent of pages passed, rounded down by integer division. For example, page 10 of
            // 37 gives 100*9/36 = 25. When TotalPages is 0 (unknown), 36 pages are assumed. A read
            // issue at page 1 reports 100. A single-page issue reports 100 when read, else 0.
            get { return IsRead && PageNumber == 1 ? 100 : TotalPages == 1 ? (IsRead ? 100 : 0) : 100 * (PageNumber - 1) / ((TotalPages == 0 ? 36 : TotalPages) - 1); }
        }

        /// <summary>
        /// TotalPages is not stored, so a loaded state reads 0 until it is set, and ReadingPercents
        /// then assumes 36 pages.
        /// </summary>
        [Ignore]
        public int TotalPages {
            get { return totalPages; }
            set {
                totalPages = value;
                OnPropertyChanged("ReadingPercents");
            }
        }

        /// <summary>
        /// Not stored in the table; it stays null unless it is assigned or copied by Clone.
        /// </summary>
        [Ignore]
        public List<HiddenObject> HiddenObjects { get; set; }
        private int pageNumber;
        private int totalPages;
    }
}
