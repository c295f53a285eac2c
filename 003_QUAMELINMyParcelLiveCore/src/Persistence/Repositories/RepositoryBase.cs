/*
 * Gives every repository one shared SQLite connection to a password-keyed database file, plus a
 * lazily opened connection to an older file that DeleteOldDataBase can close and remove. Database
 * work runs through SafeExecuteAsync, which retries calls failing with "database is locked" and
 * turns a lock that outlasts every retry into FatalException. Both connections sit in static
 * fields guarded by one lock, so all repository instances share them.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Polly;
using Polly.Retry;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using Xamarin.Essentials;
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Repositories
{
    public abstract class RepositoryBase
    {
        private static readonly object Mutex = new object();
        private static SQLiteAsyncConnection _db;
        private static SQLiteAsyncConnection _oldDb;
        private const string DatabaseIsLocked = "database is locked";

        private static string DataBasePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "quamelin.db3");

        private static string NewDataBasePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "epfw.db");

        protected SQLiteAsyncConnection Db
        {
            get
            {
                // The password is read on every access, blocking on SecureStorage, even when the
                // connection already exists.
                var password = GetPassword().GetAwaiter().GetResult();

                if (_db != null)
                    return _db;

                // Double-checked: a caller that waited on the lock finds _db already set and
                // reuses it instead of opening a second connection.
                lock (Mutex)
                {
                    if (_db != null)
                        return _db;

                    var options = new SQLiteConnectionString(NewDataBasePath, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.ProtectionComplete, true, password);

                    // With a null or empty password no connection is made, and the getter returns
                    // null.
                    if (!string.IsNullOrEmpty(password))
                    {
                        _db = new SQLiteAsyncConnection(options);
                        // Single quotes are doubled for the SQL literal, so a'b becomes 'a''b';
                        // the query's task is discarded, not awaited.
                        _ = _db.QueryAsync<int>($"PRAGMA key='{password.Replace("'", "''")}'");
                    }
                }

                return _db;
            }
        }

        protected SQLiteAsyncConnection OldDb
        {
            get
            {
                if (_oldDb != null)
                    return _oldDb;

                lock (Mutex)
                {
                    if (_oldDb != null)
                        return _oldDb;

                    _oldDb = new SQLiteAsyncConnection(new SQLiteConnectionString(DataBasePath, true));
                }

                return _oldDb;
            }
        }

        public bool IsOldDbExists { get; set; }

        public RepositoryBase()
        {
            // This is checked once per instance at construction, so instances made before the file
            // is deleted still read true.
            IsOldDbExists = File.Exists(DataBasePath);
        }

        public void DeleteOldDataBase()
        {
            // The connection to the old file is closed and dropped before the file goes.
            _oldDb?.CloseAsync().GetAwaiter().GetResult();
            _oldDb = null;
            File.Delete(DataBasePath);
        }

        public async Task<T> SafeExecuteAsync<T>(Func<Task<T>> action)
        {
            return ParseResult(await BuildRetryPolicy().ExecuteAndCaptureAsync(action).ConfigureAwait(false));
        }

        private static AsyncRetryPolicy BuildRetryPolicy()
        {
            Func<SQLiteException, bool> DatabaseLockedExceptions()
            {
                return ex => ex.Message == DatabaseIsLocked;
            }

            // Five waits give at most six attempts, with 2640 ms of waiting in all; other
            // exceptions are not retried.
            return Policy.Handle(DatabaseLockedExceptions())
                .WaitAndRetryAsync(new[]
                {
                    TimeSpan.FromMilliseconds(8),
                    TimeSpan.FromMilliseconds(8),
                    TimeSpan.FromMilliseconds(64),
                    TimeSpan.FromMilliseconds(512),
                    TimeSpan.FromMilliseconds(2048)
                });
        }

        private static T ParseResult<T>(PolicyResult<T> result)
        {
            if (result.Outcome == OutcomeType.Failure)
            {
                // Only an exception of the exact type SQLiteException with the locked message
                // becomes FatalException; every other captured exception is rethrown.
                if (result.FinalException.GetType() == typeof(SQLiteException) && result.FinalException.Message == DatabaseIsLocked)
                    throw new FatalException();

                throw result.FinalException;
            }

            return result.Result;
        }

        private async Task<string> GetPassword()
        {
            try
            {
                var password = await SecureStorage.GetAsync("DBEncryptKey").ConfigureAwait(false);

                // When no key is stored yet, a fixed value is saved and returned, so later calls
                // read the same one; any SecureStorage error gives null.
                if (password == null)
                {
                    await SecureStorage.SetAsync("DBEncryptKey", "DB_ENCRYPTION_KEY_PLACEHOLDER").ConfigureAwait(false);
                    password = "DB_ENCRYPTION_KEY_PLACEHOLDER";
                }
                return password;
            }
            catch(Exception)
            {
                return null;
            }
            
        }
    }
}
