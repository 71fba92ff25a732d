/*
 * Supplies the documents attached to an event by reading them from the local SQLite store,
 * optionally refreshing that store from the web API first. A refresh calls CallWebAPI, stamps each
 * returned document with the event's id and saves the batch with insert-or-replace including
 * children. Reads load every stored document and keep only those whose FK_Event matches the event.
 */
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace fenlarix.shared.DataAccessLayer
{
    public class DocumentAccess : Access
    {
        public async Task<List<DocumentView>> CallWebAPI(EventView eventView)
        {
            // A null reply is turned into an empty list, so callers of this method never receive
            // null.
            var documentList = await GenericService.Get<List<DocumentView>>("document", eventView.id.ToString(), null, "id");
            if(documentList == null)
            {
                documentList = new List<DocumentView>();
            }
            return documentList ;

        }

        public async Task<List<DocumentView>> GetDocumentListWithOutNull(EventView eventView, bool goOnline = false)
        {
            if (goOnline)
            {
                await DownloadDocumentsToDB(eventView);
            }
            List<DocumentView> documentList = await _sqLiteImplementation.GetAllData<DocumentView>();
            if (documentList == null || documentList.Count == 0)
            {
                return new List<DocumentView>();
            }

            // The filtering happens in memory after every stored document is loaded. Example:
            // three stored documents, two with FK_Event equal to eventView.id, give a list of
            // those two.
            return documentList.FindAll(document => document.FK_Event == eventView.id);
        }

        public async Task<bool> DeleteSingleDocument(DocumentView documentView)
        {
            await _sqLiteImplementation.DeleteSingleObject(documentView);
            return true;
        }

        public async Task<bool> DeleteDocumentList(List<DocumentView> documentViews)
        {
            await _sqLiteImplementation.DeleteListOfData(documentViews);
            return true;
        }

        public async Task InsertOrReplace(EventView eventView, List<DocumentView> documentViews)
        {
            if (documentViews != null && documentViews.Any<DocumentView>())
            {
                foreach (var document in documentViews)
                {
                    // Stamping FK_Event before saving is what lets GetDocumentListWithOutNull find
                    // these rows for this event later.
                    document.FK_Event = eventView.id;
                }
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(documentViews);
            }
        }

        private async Task DownloadDocumentsToDB(EventView eventView)
        {
            var documentList = await CallWebAPI(eventView);
            if(documentList == null || !documentList.Any())
            {
                return;
            }
            await InsertOrReplace(eventView, documentList);
        }

    }
}
