/*
 * Declares generic local storage keyed by int id, with reads, predicate queries, inserts,
 * replacements, deletes and drops per type, plus typed accessors for user data, in-apps, API info
 * and storage info.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using EvdaLor.DataModel;

namespace EvdaLor.Services
{
    public interface ILocalRepository
    {
        /// <summary>
        /// Get and GetAll require class and new(), while Insert and InsertOrReplace place no
        /// constraint on T.
        /// </summary>
        T Get<T>(int id) where T : class, new();
        List<T> GetAll<T>() where T : class, new();

        /// <summary>
        /// Predicates are Expression trees rather than compiled delegates, so the repository
        /// receives a condition it can inspect.
        /// </summary>
        List<T> Where<T>(Expression<Func<T, bool>> predicate) where T : class, new();

        void InsertAll<T>(IEnumerable<T> collection) where T : class;
        void Insert<T>(T item);
        void InsertOrReplaceAll<T>(IEnumerable<T> collection) where T : class;

        void InsertOrReplace<T>(T item);

        void Delete<T>(int itemId);
        void Delete<T>(IEnumerable<int> ids);
        void Delete<T>(Expression<Func<T, bool>> predicate) where T : class, new();

        void Drop<T>();

        void SaveCahangesInData(object data);

        MyUserData GetUserData();
        void SaveUserData(MyUserData data);

        List<InApp> GetInApps();
        void UpdateInApps(IEnumerable<InApp> inApps, bool clear);

        ApiInfo GetApiInfo();

        void UpdateApiInfo(ApiInfo apiInfo);

        DataStorageInfo GetStorageInfo();

        void UpdateStorageInfo(DataStorageInfo info);
    }
}
