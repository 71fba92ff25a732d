/*
 * Wraps EvaluateResultViewAccess for callers holding only an SQLite connection. Each method
 * creates a fresh access object over the same stored connection, then delegates to it.
 */
using SQLite.Net.Async;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlarix.shared;
using fenlarix.shared.Entities;

namespace fenlarix.shared
{
    public class EvaluateResultViewManager
    {
        readonly SQLiteAsyncConnection _connectionToSQLite;

        public EvaluateResultViewManager(SQLiteAsyncConnection conn)
        {
            _connectionToSQLite = conn;
        }

        public async Task SaveEvaluateResult(EvaluateResultView evaluateResultView)
        {
            var access = await DataAccessLayer.Access.Create<EvaluateResultViewAccess>(_connectionToSQLite);
            await access.SaveEvaluateResultView(evaluateResultView);
        }

        public async Task<List<EvaluateResultView>> GetEvaluateResultList()
        {
            var access = await DataAccessLayer.Access.Create<EvaluateResultViewAccess>(_connectionToSQLite);
            return await access.GetEvaluateResultList();
        }

        /// <summary>
        /// Local copies are deleted only when posting reports success, so on false they stay stored
        /// and can be posted again later.
        /// </summary>
        public async Task<bool> PostEvaluateResultList(List<EvaluateResultView> evaluateResultViews)
        {
            var evaluateResultAccess = await DataAccessLayer.Access.Create<EvaluateResultViewAccess>(_connectionToSQLite);
            bool isPosted = await evaluateResultAccess.PostEvaluateResultViewList(evaluateResultViews);
            if (isPosted)
            {                
                await evaluateResultAccess.DeleteEvaluateResultViewList(evaluateResultViews);
            }
            return isPosted;
        }
    }
}
