/*
 * Exercises the local storage layer directly, without the app shell. It covers the barcode rule
 * check, the single-row user profile, how an unset setting reads, and how a repository write
 * behaves while a second SQLite connection holds an exclusive lock. Each database test first runs
 * the setup repository's initialisation so the tables exist before any repository is created. The
 * lock test opens its own connection and expects it to contend with the repositories, so its
 * asserts only hold while both use the same database file.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Application.Services;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Repositories;
using SQLite;
using Xunit;

namespace MyParcelLive.Tests.Core
{
    public class PersistenceTests
    {
        /// <summary>
        /// Built afresh on each read from the documents folder. The lock test opens its competing
        /// connection on this file.
        /// </summary>
        private static string DatabasePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "epfw.db");

        [Fact]
        public void Barcodes_are_validated_against_the_tracking_number_rules()
        {
            // Validate returns a plain bool. The two inputs differ only in their first two
            // letters, so the pair pins down that the leading letters decide the result.
            var validator = new BarcodeValidationService();

            Assert.True(validator.Validate("AB123456789GB"));
            Assert.False(validator.Validate("CK123456789GB"));
        }

        [Fact]
        public async Task The_user_profile_is_kept_as_a_single_row()
        {
            await new SetupRepository().InitializeAsync();
            var repository = new UserRepository();

            // The profile is upserted whole and then renamed through a single-column update. The
            // read-back shows the rename kept every other field from the upsert, which is what
            // keeping one row means here.
            await repository.UpsertAsync(new UserDetailsTable("Ann", "Lee", "ann@example.com", "07700900001", true, false) { Token = Guid.NewGuid() });
            await repository.UpdateFirstNameAsync("Anna");

            var stored = await repository.GetAsync();
            Assert.Equal(("Anna", "Lee", "ann@example.com", true, false),
                (stored.FirstName, stored.LastName, stored.Email, stored.PhoneValidated, stored.EmailValidated));
        }

        [Fact]
        public async Task A_setting_never_stored_reads_as_its_default()
        {
            await new SetupRepository().InitializeAsync();
            var settings = new ApplicationSettingsRepository();
            // Deleting first removes anything an earlier test stored under this key. The read
            // below must then fall back to the type's default, false for bool, rather than
            // throwing.
            await settings.DeleteAsync(ApplicationSettingsKey.IsUserLoggedIn);

            Assert.False(await settings.GetAsync<bool>(ApplicationSettingsKey.IsUserLoggedIn));
        }

        [Fact]
        public async Task A_write_waits_out_a_short_lock_but_gives_up_on_a_long_one()
        {
            await new SetupRepository().InitializeAsync();
            var repository = new UserRepository();
            var user = new UserDetailsTable("Ann", "Lee", "ann@example.com", "07700900001", true, true) { Token = Guid.NewGuid() };

            using (var other = new SQLiteConnection(DatabasePath))
            {
                // The exclusive transaction blocks all writers. The upsert is started without
                // await, so it is still pending during the 300 ms delay. COMMIT then releases the
                // lock, and awaiting the write shows it waited rather than failing.
                other.Execute("BEGIN EXCLUSIVE");
                var write = repository.UpsertAsync(user);
                await Task.Delay(300);
                other.Execute("COMMIT");
                await write;
            }
            Assert.Equal(user.Token, (await repository.GetAsync()).Token);

            using (var other = new SQLiteConnection(DatabasePath))
            {
                other.Execute("BEGIN EXCLUSIVE");
                // This time the lock is held for the whole call, so the delete gives up and
                // surfaces FatalException. COMMIT runs only after the assert, which also frees the
                // file for later tests.
                await Assert.ThrowsAsync<FatalException>(() => repository.DeleteAllAsync());
                other.Execute("COMMIT");
            }
        }
    }
}
