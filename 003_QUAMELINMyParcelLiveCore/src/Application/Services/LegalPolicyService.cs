/*
 * Downloads legal documents and a config entry from a web data service and keeps them in a local
 * repository. DownloadPoliciesAsync sends the stored token along with each stored policy's
 * last-modified date. SavePoliciesAsync takes a response of the same shape and keeps each policy
 * in a field. It upserts the policies that carry Html and, when the config entry has Html, sets
 * SiteKeyDownloaded on the application service. GetPolicyAsync and GetAllPoliciesAsync read back
 * from the repository and return null on any failure.
 */
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Interfaces;
using QUAMELIN.MyParcelLive.Core.Persistence.Models;
using QUAMELIN.MyParcelLive.Core.Persistence.Models.Mappers;
using QUAMELIN.MyParcelLive.Core.WebServices.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Application.Services
{
    public class LegalPolicyService : ILegalPolicyService
    {
        private readonly IApplicationSettingsRepository _appSettingsRepo;
        private readonly ILegalPolicyDataService _dataService;
        private readonly ILegalPolicyRepository _repository;
        private readonly IApplicationService _applicationService;

        /// <summary>
        /// These are filled by SavePoliciesAsync from the latest response, or otherwise only
        /// through the public setters; the Get methods read the repository, not these fields.
        /// </summary>
        private LegalPolicy _cookiesPolicy;
        private LegalPolicy _privacyPolicy;
        private LegalPolicy _termsAndConditions;

        private bool _downloadInProgress;
        public bool DownloadInProgress
        {
            get => _downloadInProgress;
            set => _downloadInProgress = value;
        }

        public LegalPolicy CookiePolicy
        {
            get => _cookiesPolicy;
            set => _cookiesPolicy = value;
        }

        public LegalPolicy PrivacyPolicy
        {
            get => _privacyPolicy;
            set => _privacyPolicy = value;
        }

        public LegalPolicy TermsAndConditions
        {
            get => _termsAndConditions;
            set => _termsAndConditions = value;
        }

        private LegalPolicy _serviceAlert;
        public LegalPolicy ServiceAlert
        {
            get => _serviceAlert;
            set => _serviceAlert = value;
        }

        private LegalPolicy _configId;
        public LegalPolicy ConfigId
        {
            get => _configId;
            set => _configId = value;
        }

        public LegalPolicyService(
            ILegalPolicyRepository repository,
            ILegalPolicyDataService policyDataService,
            IApplicationSettingsRepository appSettingsRepo,
            IApplicationService applicationService)
        {
            _repository = repository;
            _dataService = policyDataService;
            _appSettingsRepo = appSettingsRepo;
            _applicationService = applicationService;
        }

        public async Task<Dictionary<string, LegalPolicies>> DownloadPoliciesAsync()
        {
            // Reset in the finally, so a failed download does not leave the flag set.
            DownloadInProgress = true;
            try
            {
                // The stored token is read synchronously and sent together with the date
                // parameters built from the stored policies.
                var token = _appSettingsRepo.GetAsync<System.Guid>(ApplicationSettingsKey.Token).GetAwaiter().GetResult();
                var parameters = await GetParametersAsync();
                return await _dataService.GetLegalPoliciesAsync(parameters, token);
            }
            finally
            {
                DownloadInProgress = false;
            }
        }

        public Task SavePoliciesAsync(Dictionary<string, LegalPolicies> response)
        {
            // With no response there is nothing to save.
            if (response == null) return Task.CompletedTask;

            try
            {
                // Throws KeyNotFoundException when "LegalPolicies" is missing; the catch below
                // then returns it as a failed task.
                var policies = response["LegalPolicies"];

                // When the entry's value is null, all five fields become null and an empty list is
                // passed to UpsertAllAsync.
                _cookiesPolicy = policies?.CookiePolicy;
                _privacyPolicy = policies?.PrivacyPolicy;
                _serviceAlert = policies?.ServiceAlert;
                _termsAndConditions = policies?.TermsAndConditions;
                _configId = policies?.ConfigID;

                var downloadedPolicies = new List<LegalPolicyTable>();

                // Only policies that arrived with Html are saved; a policy without Html is left
                // out, so this call does not touch its stored row.
                if (_cookiesPolicy != null)
                    if (_cookiesPolicy?.Html != null)
                        downloadedPolicies.Add(_cookiesPolicy.ToTable());

                if (_privacyPolicy != null)
                    if (_privacyPolicy?.Html != null)
                        downloadedPolicies.Add(_privacyPolicy.ToTable());

                if (_termsAndConditions != null)
                    if (_termsAndConditions?.Html != null)
                        downloadedPolicies.Add(_termsAndConditions.ToTable());

                if (_serviceAlert != null)
                    if (_serviceAlert?.Html != null)
                        downloadedPolicies.Add(_serviceAlert.ToTable());

                if (_configId != null)
                {
                    
                    if (_configId?.Html != null)
                    {
                        // Once this is set, ShouldSyncPolicyAPI stops asking for a sync on every
                        // call and limits syncing to once per UTC day.
                        _applicationService.SiteKeyDownloaded = true;
                        downloadedPolicies.Add(_configId.ToTable());
                    }
                        
                }

                    // The repository task is returned unawaited, so a failing upsert surfaces only
                    // when the caller awaits it.
                    return _repository.UpsertAllAsync(downloadedPolicies);
            }
            catch (System.Exception exception)
            {
                // Synchronous failures, including the missing key, become a faulted task, so every
                // failure reaches the caller through await.
                return Task.FromException(exception);
            }
        }

        public async Task<LegalPolicy> GetPolicyAsync(string policyType)
        {
            try
            {
                var dbPolicy = await _repository.GetPolicyAsync(policyType);
                return dbPolicy?.ToModel();
            }
            catch
            {
                // Any repository failure gives null, as does a policy type with no row, so callers
                // cannot tell the two apart.
                return null;
            }
        }

        public async Task<List<LegalPolicy>> GetAllPoliciesAsync()
        {
            try
            {
                var dbPolicies = await _repository.GetAllAsync();
                // Each row becomes a LegalPolicy built from its Html, Name and LastModifiedDate; a
                // failure in either the read or the mapping gives null instead of a list.
                return dbPolicies.Select(item => new LegalPolicy(item.Html, item.Name, item.LastModifiedDate)).ToList();
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Builds one date entry per known stored name. With rows for only CookiePolicy and
        /// ConfigID, the result holds CookiePolicyDate and ConfigDate, and the other two keys are
        /// absent, unlike the empty case where all four are sent as empty strings. Rows with other
        /// names, such as ServiceAlert, add nothing.
        /// </summary>
        private async Task<Dictionary<string, string>> GetParametersAsync()
        {
            var parameters = new Dictionary<string, string>();

            try
            {
                var dbPolicies = await _repository.GetAllAsync();
                if (dbPolicies.Any() && dbPolicies.Count > 0)
                {
                    foreach (var item in dbPolicies)
                    {
                        // Two rows with the same name make Add throw ArgumentException, and a row
                        // with a null Name throws too; the catch turns either into the empty
                        // parameter set.
                        if (item.Name.Equals("CookiePolicy"))
                            parameters.Add("CookiePolicyDate", item?.LastModifiedDate);
                        else if (item.Name.Equals("PrivacyPolicy"))
                            parameters.Add("PrivacyPolicyDate", item?.LastModifiedDate);
                        else if (item.Name.Equals("TermsAndConditions"))
                            parameters.Add("TnCDate", item?.LastModifiedDate);
                        else if (item.Name.Equals("ConfigID"))
                            parameters.Add("ConfigDate", item?.LastModifiedDate);
                    }
                }
                else return GetEmptyParameters();

                return parameters;
            }
            catch
            {
                return GetEmptyParameters();
            }
        }

        /// <summary>
        /// Used both when no policies are stored and when reading them fails, so the request then
        /// carries all four keys with no dates.
        /// </summary>
        private Dictionary<string, string> GetEmptyParameters()
        {
            return new Dictionary<string, string>
            {
                { "CookiePolicyDate", string.Empty },
                { "PrivacyPolicyDate", string.Empty },
                { "TnCDate", string.Empty },
                { "ConfigDate", string.Empty }
            };
        }
    }
}
