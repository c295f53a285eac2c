/*
 * Declares database initialisation, a migration check that takes the login state, and deletion of
 * every table.
 */
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface ISetupRepository
    {
        Task InitializeAsync();
        Task CheckForMigrationAsync(bool isUserLoggedIn);
        Task DeleteAllTablesAsync();
    }
}
