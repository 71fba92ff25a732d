/*
 * Reads, saves and deletes evaluation results in local SQLite through the inherited
 * _sqLiteImplementation, and uploads them one by one through GenericService.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;

namespace fenlarix.shared
{
    public class EvaluateResultViewAccess : Access
    {
        public async Task<List<EvaluateResultView>> GetEvaluateResultList()
        {
            // await binds tighter than ??, so a null result from storage becomes an empty list.
            return await this._sqLiteImplementation.GetAllData<EvaluateResultView>() ?? new List<EvaluateResultView>();
        }

        public async Task<bool> DeleteSingleEvaluateResultView(EvaluateResultView evaluateResultView)
        {
            // Returns true whenever the delete completes. A failure surfaces as an exception, not
            // as false.
            await this._sqLiteImplementation.DeleteSingleObject(evaluateResultView);
            return true;
        }

        public async Task<bool> DeleteEvaluateResultViewList(List<EvaluateResultView> evaluateResultViews)
        {
            await this._sqLiteImplementation.DeleteListOfData(evaluateResultViews);
            return true;
        }

        public async Task SaveEvaluateResultView(EvaluateResultView evaluateResultView)
        {
            // The single result is wrapped in a list so it goes through
            // InsertOrReplaceAllWithChildren and its child rows are written with it.
            await _sqLiteImplementation.InsertOrReplaceAllWithChildren(new List<EvaluateResultView> { evaluateResultView });
        }
        public async Task<bool> PostEvaluateResultViewList(List<EvaluateResultView> evaluateResultViews)
        {
            // Each post overwrites result, so only the last upload's status decides. An empty list
            // skips the loop and returns true. "OK" is the name GenericService.Post returns for
            // HTTP 200.
            string result = "OK";
            foreach (EvaluateResultView evaluateResultView in evaluateResultViews)
                result = await GenericService.Post(
                        "Evaluation",
                        evaluateResultView,
                        "input",
                        "",
                        null,
                        "id");
            if (result == "OK")
            {
                return true;
            }
            return false;
        }
    }
}
