/*
 * Stores the app's data in one SQLite connection and serializes all access through a single lock
 * object. The constructor creates a table for every data-model type, and each write method commits
 * before releasing the lock. User data and API info are cached in fields after the first read. The
 * access token is mirrored into a platform provider resolved through Xamarin's DependencyService.
 * UpdateApiInfo wipes most tables before storing the new API info, so changing it resets the local
 * data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using EvdaLor.DataModel;
using SQLite;
using Xamarin.Forms;
using Frame = EvdaLor.DataModel.Frame;
using Page = EvdaLor.DataModel.Page;
using Single = EvdaLor.DataModel.Single;

namespace EvdaLor.Services
{
    [SuppressMessage("ReSharper", "InconsistentlySynchronizedField")]
    // ReSharper disable once ClassNeverInstantiated.Local
    internal class LocalRepository : ILocalRepository
    {
        /// <summary>
        /// Platform hook that keeps the access token outside the database. Every call checks it for
        /// null, so the repository works when no platform implementation is registered.
        /// </summary>
        public interface IPlatformUserInfoProvider
        {
            void SetAccessToken(string token);
            bool TryGetAccessToken(out string token);
        }

        /// <summary>
        /// Cached single row of MyUserData; once set, GetUserData returns it without reading the
        /// table again.
        /// </summary>
        private MyUserData _lastUserData;
        private ApiInfo _apiInfo;

        private readonly SQLiteConnection _conn;
        /// <summary>
        /// Guards every use of _conn, including the generic helpers and the private Clear.
        /// </summary>
        private readonly object _locker = new object();
        private readonly IPlatformUserInfoProvider _userInfoProvider;

        public LocalRepository(SQLiteConnection conn)
        {
            _userInfoProvider = DependencyService.Get<IPlatformUserInfoProvider>();
            lock (_locker)
            {
                _conn = conn;

                // sqlite-net creates each table when it is missing, so this runs safely on every
                // start.
                _conn.CreateTable<PurchaseTransaction>();
                _conn.CreateTable<Frame>();
                _conn.CreateTable<Page>();
                _conn.CreateTable<Single>();
                _conn.CreateTable<ReadingState>();
                _conn.CreateTable<Series>();
                _conn.CreateTable<MyUserData>();
                _conn.CreateTable<InApp>();
                _conn.CreateTable<ApiInfo>();
                _conn.CreateTable<PurchasedSingleContent>();
                _conn.CreateTable<HiddenObject>();
                _conn.CreateTable<SeriesEpisode>();
                _conn.CreateTable<UserSettings>();
                _conn.CreateTable<Achievement>();
                _conn.CreateTable<UserBadge>();
                _conn.CreateTable<UserSkin>();
                _conn.CreateTable<Author>();
                _conn.CreateTable<User>();
                _conn.CreateTable<LeaderBoardRow>();
                _conn.CreateTable<LocalReadingState>();
                _conn.CreateTable<NotificationSeries>();
                _conn.CreateTable<SingleInFoliant>();
                _conn.CreateTable<Promotion>();
                _conn.CreateTable<News>();
                _conn.CreateTable<Subscription>();
                _conn.CreateTable<PurchasedBundle>();
                _conn.CreateTable<Bundle>();
                _conn.CreateTable<DataStorageInfo>();

                _conn.Commit();
            }
            // Loads API info into the cache as soon as the tables exist.
            GetApiInfo();
        }

        /// <summary>
        /// Looks up by primary key and returns null when no row matches.
        /// </summary>
        public T Get<T>(int id) where T : class, new()
        {
            lock (_locker)
                return _conn.Find<T>(id);
        }

        public List<T> GetAll<T>() where T : class, new()
        {
            lock (_locker)
                return _conn.Table<T>().ToList();
        }

        public List<T> Where<T>(Expression<Func<T,bool>> predicate) where T : class, new()
        {
            lock (_locker)
                return _conn.Table<T>().Where(predicate).ToList();
        }

        public void InsertAll<T>(IEnumerable<T> collection) where T : class
        {
            lock (_locker)
            {
                _conn.InsertAll(collection);
                _conn.Commit();
            }
        }

        public void Insert<T>(T item)
        {
            lock (_locker)
            {
                _conn.Insert(item);
                _conn.Commit();
            }
        }

        public void InsertOrReplaceAll<T>(IEnumerable<T> collection) where T : class
        {
            lock (_locker)
            {
                _conn.InsertOrReplaceAll(collection);
                _conn.Commit();
            }
        }

        public void InsertOrReplace<T>(T item)
        {
            lock (_locker)
            {
                _conn.InsertOrReplace(item);
                _conn.Commit();
            }
        }

        public void Delete<T>(int itemId)
        {
            lock (_locker)
            {
                _conn.Delete<T>(itemId);
                _conn.Commit();
            }
        }

        /// <summary>
        /// All deletions share a single commit; an empty id list only commits.
        /// </summary>
        public void Delete<T>(IEnumerable<int> ids)
        {
            lock (_locker)
            {
                foreach (var id in ids)
                    _conn.Delete<T>(id);
                _conn.Commit();
            }
        }

        public void Delete<T>(Expression<Func<T, bool>> predicate) where T : class, new()
        {
            lock (_locker)
            {
                _conn.Table<T>().Delete(predicate);
                _conn.Commit();
            }
        }

        /// <summary>
        /// Removes every row of the type but keeps the table.
        /// </summary>
        public void Drop<T>()
        {
            lock (_locker)
            {
                _conn.DeleteAll<T>();
                _conn.Commit();
            }
        }

        /// <summary>
        /// Updates the row whose primary key matches the object's.
        /// </summary>
        public void SaveCahangesInData(object data)
        {
            lock (_locker)
            {
                _conn.Update(data);
                _conn.Commit();
            }
        }

		/// <summary>
		/// Reads the first stored row on the first call. If the table is empty, it creates a new
		/// object and, when the platform holds a token, stores that token and saves the object.
		/// Without a token the empty object is cached but not saved.
		/// </summary>
		public MyUserData GetUserData()
		{
			lock (_locker) 
			{
				if (_lastUserData == null)
					_lastUserData = _conn.Table<MyUserData>().FirstOrDefault();
			    
                if (_lastUserData != null) return _lastUserData;
			    _lastUserData = new MyUserData();
			
                string token;

			    if (_userInfoProvider != null && _userInfoProvider.TryGetAccessToken(out token))
			    {
			        _lastUserData.AccessToken = token;
			        SaveUserData(_lastUserData);
			    }

                return _lastUserData;
			}
		}

        /// <summary>
        /// Keeps MyUserData at one row by deleting all rows before the insert, and updates the
        /// cache and platform token in the same lock.
        /// </summary>
        public void SaveUserData(MyUserData data)
        {
            lock (_locker)
            {
                _lastUserData = data;
                _userInfoProvider?.SetAccessToken(data.AccessToken);
                _conn.DeleteAll<MyUserData>();
                _conn.Insert(data);
                _conn.Commit();
            }
        }

        /// <summary>
        /// IsEnabled is reset to false on the returned objects only; the stored rows keep their
        /// value.
        /// </summary>
        public List<InApp> GetInApps()
        {
            lock(_locker)
            {
                var inApps = _conn.Table<InApp>().ToList();

                foreach (var inApp in inApps)
                    inApp.IsEnabled = false;

                return inApps;
            }
        }

        /// <summary>
        /// With clear true the stored set is replaced by the given one; otherwise rows are inserted
        /// or replaced by key and others remain.
        /// </summary>
        public void UpdateInApps(IEnumerable<InApp> inApps, bool clear)
        {
            lock (_locker)
            {
                if(clear)
                    _conn.DeleteAll<InApp>();
                _conn.InsertOrReplaceAll(inApps);
                _conn.Commit();
            }
        }

        /// <summary>
        /// Clear also deletes MyUserData rows, but _lastUserData keeps its cached object.
        /// PurchaseTransaction, UserSettings and DataStorageInfo rows survive.
        /// </summary>
        public void UpdateApiInfo(ApiInfo apiInfo)
        {
            lock (_locker)
            {
                _apiInfo = apiInfo;
                Clear();
                _conn.Insert(apiInfo);
                _conn.Commit();
            }
        }

        /// <summary>
        /// Falls back from the cache to the first stored row and then to a new default; the default
        /// is cached but not written to the database.
        /// </summary>
        public ApiInfo GetApiInfo()
        {
            lock (_locker)
                return _apiInfo = _apiInfo ?? _conn.Table<ApiInfo>().FirstOrDefault() as ApiInfo ?? new ApiInfo();
        }

        /// <summary>
        /// Not cached: each call reads the table, and an empty table yields a new, unsaved default.
        /// </summary>
        public DataStorageInfo GetStorageInfo()
        {
            lock (_locker)
                return _conn.Table<DataStorageInfo>().FirstOrDefault() as DataStorageInfo ?? new DataStorageInfo();
        }

        /// <summary>
        /// Keeps the storage info at one row, replacing any previous one.
        /// </summary>
        public void UpdateStorageInfo(DataStorageInfo info)
        {
            lock(_locker)
            {
                _conn.DeleteAll<DataStorageInfo>();
                _conn.Insert(info);
                _conn.Commit();
            }
        }

        /// <summary>
        /// Takes no lock of its own and relies on UpdateApiInfo holding _locker. Its commit covers
        /// the deletions; the caller commits again after inserting the new API info.
        /// </summary>
        private void Clear()
        {
            _conn.DeleteAll<ApiInfo>();
            _conn.DeleteAll<Frame>();
            _conn.DeleteAll<Page>();
            _conn.DeleteAll<Single>();
            _conn.DeleteAll<ReadingState>();
            _conn.DeleteAll<Series>();
            _conn.DeleteAll<MyUserData>();
            _conn.DeleteAll<InApp>();
            _conn.DeleteAll<PurchasedSingleContent>();
            _conn.DeleteAll<HiddenObject>();
            _conn.DeleteAll<SeriesEpisode>();
            _conn.DeleteAll<Achievement>();

            _conn.DeleteAll<Author>();
            _conn.DeleteAll<User>();
            _conn.DeleteAll<LeaderBoardRow>();

            _conn.DeleteAll<UserBadge>();
            _conn.DeleteAll<UserSkin>();

            _conn.DeleteAll<LocalReadingState>();
            _conn.DeleteAll<NotificationSeries>();
            _conn.DeleteAll<SingleInFoliant>();

            _conn.DeleteAll<Subscription>();

            _conn.DeleteAll<Promotion>();
            _conn.DeleteAll<News>();

            _conn.DeleteAll<PurchasedBundle>();
            _conn.DeleteAll<Bundle>();
            _conn.Commit();
        }
    }
}
