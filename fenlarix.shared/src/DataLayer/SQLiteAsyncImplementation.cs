/*
 * Wraps an SQLite.Net async connection so that every read, write and delete retries when SQLite
 * reports it is busy or locked. Each operation loops: it tries the library call, and on an
 * SQLiteException whose message contains "busy" or "locked" (case-insensitive) it waits 500 ms and
 * tries again; any other SQLiteException is rethrown. Instances can only be made through Create,
 * which lets one caller in at a time by ticket number and creates every table the first time it
 * runs in the process. The ticket counters and the initialized flag are static, so all instances
 * share them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using SQLite.Net;
using SQLite.Net.Async;
using SQLite.Net.Attributes;
using System;
using SQLiteNetExtensionsAsync.Extensions;
using System.Linq.Expressions;
using EvbeNo.Areas.api.Models;
using fenlarix.shared.BusinessLayer.Contracts;
namespace fenlarix.shared.DataLayer
{
using fenlarix.shared.Entities;

    public class SQLiteAsyncImplementation
    {
        /// <summary>
        /// Ticket number that is currently allowed through Create. It advances once per Create
        /// call, whether that call succeeds or fails with a non-busy error, so the next waiting
        /// caller can continue.
        /// </summary>
        private static int nextProcessedCreateNumber = 0;
        /// <summary>
        /// Next ticket number to hand out, read and advanced only under createNumberLock.
        /// </summary>
        private static int nextCreateNumber = 0;
        private static readonly object createNumberLock = new object();
        /// <summary>
        /// Set after every table has been created, so later Create calls skip table creation.
        /// Because it is static, this happens once per process.
        /// </summary>
        private static bool isInitialized = false;

        private SQLiteAsyncConnection databaseConnection;

        /// <summary>
        /// The constructor is private, so Create is the only way to get an instance with a
        /// connection set.
        /// </summary>
        private SQLiteAsyncImplementation()
        {
        }

        /// <summary>
        /// The returned instance keeps the connection it was given and uses it for every later
        /// operation.
        /// </summary>
        public static async Task<SQLiteAsyncImplementation> Create(SQLiteAsyncConnection conn)
        {
            // Takes a ticket and advances the counter, wrapping from Int32.MaxValue to
            // Int32.MinValue instead of overflowing. The counter is advanced under a lock, so
            // each call takes its own ticket.
            int createNumber;
            lock (createNumberLock)
            {
                createNumber = nextCreateNumber;
                if (nextCreateNumber == Int32.MaxValue)
                    nextCreateNumber = Int32.MinValue;
                else
                    nextCreateNumber++;
            }
            // Polls every 500 ms until all earlier tickets are done, so Create calls run one at a
            // time in the order their tickets were taken. Example: concurrent callers take tickets
            // 0, 1 and 2; the caller holding 1 keeps waiting until the caller holding 0 advances
            // nextProcessedCreateNumber.
            while (createNumber != nextProcessedCreateNumber)
                await Task.Delay(500);

            SQLiteAsyncImplementation implementation = new SQLiteAsyncImplementation();

            implementation.databaseConnection = conn;

            // When the tables already exist from an earlier Create, finished starts true and the
            // creation loop is skipped.
            bool finished = isInitialized;

            while (!finished)
            {    
                try
                {
                    // If a busy or locked error comes partway through, the loop starts again from
                    // this first table, so tables made before the error are requested again.
                    await implementation.databaseConnection.CreateTableAsync<AnswerView>();
                    await implementation.databaseConnection.CreateTableAsync<AppLocationView>();
                    await implementation.databaseConnection.CreateTableAsync<AppMapLocationView>();
                    await implementation.databaseConnection.CreateTableAsync<DocumentView>();
                    await implementation.databaseConnection.CreateTableAsync<EvaluateResultView>();
                    await implementation.databaseConnection.CreateTableAsync<EvaluateView>();
                    await implementation.databaseConnection.CreateTableAsync<EventNotificationView>();
                    await implementation.databaseConnection.CreateTableAsync<GroupView>();
                    await implementation.databaseConnection.CreateTableAsync<InformationView>();
                    await implementation.databaseConnection.CreateTableAsync<InteractiveAnswerView>();
                    await implementation.databaseConnection.CreateTableAsync<InteractiveItemView>();
                    await implementation.databaseConnection.CreateTableAsync<EventView>();
                    await implementation.databaseConnection.CreateTableAsync<LocationView>();
                    await implementation.databaseConnection.CreateTableAsync<MediaView>();
                    await implementation.databaseConnection.CreateTableAsync<Monitor>();
                    await implementation.databaseConnection.CreateTableAsync<PersonEventView>();
                    await implementation.databaseConnection.CreateTableAsync<PersonView>();
                    await implementation.databaseConnection.CreateTableAsync<QandA_Answer_View>();
                    await implementation.databaseConnection.CreateTableAsync<QandA_Answer_Question_View>();
                    await implementation.databaseConnection.CreateTableAsync<QandA_GroupView>();
                    await implementation.databaseConnection.CreateTableAsync<QuestionView>();
                    await implementation.databaseConnection.CreateTableAsync<ChoiceItemView>();
                    await implementation.databaseConnection.CreateTableAsync<SessionView>();
                    await implementation.databaseConnection.CreateTableAsync<SponsorView>();
                    await implementation.databaseConnection.CreateTableAsync<TextVotingView>();
                    await implementation.databaseConnection.CreateTableAsync<TrackView>();
                    await implementation.databaseConnection.CreateTableAsync<UserEventView>();
                    await implementation.databaseConnection.CreateTableAsync<UserView>();
                    await implementation.databaseConnection.CreateTableAsync<ExhibitorView>();
                    await implementation.databaseConnection.CreateTableAsync<IdentityView>();
                    await implementation.databaseConnection.CreateTableAsync<LastDownloadTime>();
                    await implementation.databaseConnection.CreateTableAsync<AppUserView>();
                    await implementation.databaseConnection.CreateTableAsync<Update>();
                    await implementation.databaseConnection.CreateTableAsync<ChatChannelView>();
                    await implementation.databaseConnection.CreateTableAsync<NewsView>();
                    await implementation.databaseConnection.CreateTableAsync<AppThemeView>();

                    finished = true;
                    isInitialized = true;
                }
                catch (SQLiteException e)
                {
                    // The error kind is recognised only by the message text, lowercased so that
                    // capitalisation does not matter. During the wait this caller still holds its
                    // ticket, so other Create calls keep waiting.
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        // The ticket is handed on before rethrowing, so a failed Create does not
                        // leave later callers waiting forever. The wrap from Int32.MaxValue to
                        // Int32.MinValue matches the ticket counter.
                        if (nextProcessedCreateNumber == Int32.MaxValue)
                            nextProcessedCreateNumber = Int32.MinValue;
                        else
                            nextProcessedCreateNumber++;
                        throw e;
                    }
                }
            }

            // Handing on the ticket lets the next waiting Create proceed.
            if (nextProcessedCreateNumber == Int32.MaxValue)
                nextProcessedCreateNumber = Int32.MinValue;
            else
                nextProcessedCreateNumber++;

            return implementation;
        }

        /// <summary>
        /// Returns the count reported by InsertAsync. Like every operation below, it retries until
        /// the call either succeeds or fails with an error that is not busy or locked.
        /// </summary>
        public async Task<int> Insert(object obj)
        {
            bool finished = false;
            int count = 0;
            while (!finished)
            {    
                try
                {
                    count = await databaseConnection.InsertAsync(obj);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// The true argument makes the extension insert related child objects along with obj.
        /// </summary>
        public async Task InsertWithChildren(object obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await databaseConnection.InsertWithChildrenAsync(obj, true);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts or replaces obj and, because of the true argument, its related child objects
        /// too.
        /// </summary>
        public async Task InsertOrReplaceWithChildren(object obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await databaseConnection.InsertOrReplaceWithChildrenAsync(obj, true);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the count reported by InsertAllAsync for the whole collection.
        /// </summary>
        public async Task<int> InsertAll(IEnumerable items)
        {
            bool finished = false;
            int count = 0;
            while (!finished)
            {    
                try
                {
                    count = await databaseConnection.InsertAllAsync(items);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Inserts the row, or replaces the existing row with the same primary key, without
        /// touching related children, and returns the reported count.
        /// </summary>
        public async Task<int> InsertOrReplaceSingleInstance(object obj)
        {
            bool finished = false;
            int count = 0;
            while (!finished)
            {    
                try
                {
                    count = await databaseConnection.InsertOrReplaceAsync(obj);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// The same as InsertAll, but rows whose primary key already exists are replaced rather
        /// than rejected.
        /// </summary>
        public async Task<int> InsertOrReplaceAll(IEnumerable items)
        {
            bool finished = false;
            int count = 0;
            while(!finished)
            {    
                try
                {
                    count = await databaseConnection.InsertOrReplaceAllAsync(items);
                    finished = true;
                }
                catch(SQLiteException e)
                {
                    if(e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// DocumentAccess.InsertOrReplace saves downloaded documents through this method; the true
        /// argument carries the write into related child objects.
        /// </summary>
        public async Task InsertOrReplaceAllWithChildren(IEnumerable items)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await databaseConnection.InsertOrReplaceAllWithChildrenAsync(items, true);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Passing a null filter loads every row of T's table, and the true argument also loads
        /// each row's related children.
        /// </summary>
        public async Task<List<T>> GetAllData<T>() where T: class, new()
        {

            bool finished = false;
            List<T> data = null;
            while (!finished)
            {    
                try
                {
                    data = await databaseConnection.GetAllWithChildrenAsync<T>(null, true);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// The IBusinessEntity constraint provides the id property used in the filter. Because T is
        /// a class, FirstOrDefaultAsync returns null when no row has that id.
        /// </summary>
        public async Task<T> GetByPrimaryKey<T>(Guid pmId) where T : class, IBusinessEntity, new()
        {
            bool finished = false;
            T obj = null;
            while (!finished)
            {
                try
                {
                    // The Where runs as a query on T's table, so only the matching row is read.
                    obj = await databaseConnection.Table<T>()
                        .Where(x => x.id == pmId)
                        .FirstOrDefaultAsync();
                    finished = true;
                }
                catch (SQLiteException e)
                {

                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Updates obj and its relationships; no recursive flag is passed here, unlike the insert
        /// methods.
        /// </summary>
        public async Task UpdateWithChildren(object obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await databaseConnection.UpdateWithChildrenAsync(obj);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Updates each object in the collection by primary key in one call.
        /// </summary>
        public async Task UpdateAll(IEnumerable obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await databaseConnection.UpdateAllAsync(obj);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every row from T's table and returns the number of rows deleted; the table
        /// itself is kept.
        /// </summary>
        public async Task<int> DeleteAlldata<T>() where T: new()
        {
            bool finished = false;
            int rowsAffected = 0;
            while (!finished)
            {    
                try
                {
                    rowsAffected = await databaseConnection.DeleteAllAsync<T>();
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return rowsAffected;
        }

        /// <summary>
        /// T is not used; the object is deleted through its own type.
        /// </summary>
        public async Task<int> DeleteSingleObject<T>(object obj) where T: new()
        {
            bool finished = false;
            int rowsAffected = 0;
            while (!finished)
            {    
                try
                {
                    // Returns the number of rows the library reports as deleted.
                    rowsAffected = await databaseConnection.DeleteAsync(obj);

                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            return rowsAffected;
        }

        /// <summary>
        /// Unlike the generic overload, this one goes through the extension
        /// WriteOperations.DeleteAsync with the recursive flag set and returns no row count.
        /// DocumentAccess.DeleteSingleDocument calls it for a single document.
        /// </summary>
        public async Task DeleteSingleObject(object obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await WriteOperations.DeleteAsync(databaseConnection, obj, true);

                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a whole collection in one extension call with the recursive flag set;
        /// DocumentAccess.DeleteDocumentList passes its documents here.
        /// </summary>
        public async Task DeleteListOfData(IEnumerable obj)
        {
            bool finished = false;
            while (!finished)
            {    
                try
                {
                    await WriteOperations.DeleteAllAsync(databaseConnection, obj, true);
                    finished = true;
                }
                catch (SQLiteException e)
                {
                    if (e.Message.ToLower().Contains("busy") || e.Message.ToLower().Contains("locked"))
                    {
                        await Task.Delay(500);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }

    }
}
