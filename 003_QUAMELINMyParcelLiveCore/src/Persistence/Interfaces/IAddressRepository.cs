/*
 * Persists the address plus safe place, neighbour and post office rows, with get, delete and
 * upsert for each kind. The getters take no key and return one row each, and there are separate
 * delete-all and delete calls for the address.
 */
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Interfaces
{
    public interface IAddressRepository
    {
        Task DeleteAllAsync();
        Task<AddressTable> GetAsync();
        Task DeleteAsync();
        Task UpsertAsync(AddressTable address);
        Task<SafePlaceTable> GetSafePlaceAsync();
        Task DeleteSafePlaceAsync();
        Task UpsertSafePlaceAsync(SafePlaceTable safePlace);
        Task<NeighbourTable> GetNeighbourAsync();
        Task DeleteNeighbourAsync();
        Task DeletePostOfficeAsync();
        Task UpsertNeighbourAsync(NeighbourTable neighbour);
        Task UpsertPostOfficeAsync(PostOfficeTable postOffice);
        Task<PostOfficeTable> GetPostOfficeAsync();
    }
}
