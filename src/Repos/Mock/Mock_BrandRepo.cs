/*
 * Serves brand reads from the static BrandsStore after an artificial delay, implementing
 * IBrandRepo in memory. Only GetBrandByIdAsync and GetBrandsAsync return data; every other member
 * throws NotImplementedException.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Shared.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_BrandRepo : IBrandRepo
    {
        public Task<User> CreateBrandAsync(BrandDTO brand)
        {
            throw new NotImplementedException();
        }
        public async Task<Brand?> GetBrandByIdAsync(string Id)
        {
            // Waits 250 ms, then matches BrandId with ordinal string equality. No match gives null
            // rather than an exception.
            return await Task.Delay(250).ContinueWith(x =>
            {
                return BrandsStore.Brands.FirstOrDefault(b => b.BrandId == Id);
            });

        }

        public Task<Brand> GetBrandExtByIdAsync(string id)
        {
            throw new NotImplementedException();
        }

        public async Task<List<Brand>> GetBrandsAsync()
        {
            return await Task.Delay(500).ContinueWith(x =>
            {
                // Returns whatever list BrandsStore.Brands yields after 500 ms, with no filtering
                // or ordering.
                return BrandsStore.Brands;
            });
        }

        public Task<List<PermissionLevelPosDTO>> GetPermissionLevelsAsync(int? userEmpId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> IsUnlayerCustomeLibConfigured(string id)
        {
            throw new NotImplementedException();
        }

        public Task<bool> SaveBrandAsync(BrandDTO brand)
        {
            throw new NotImplementedException();
        }

        public Task<int?> UpsertPosUser(UserPosDTO user)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This explicit interface implementation is what calls through IBrandRepo reach. The
        /// public CreateBrandAsync returning Task&lt;User&gt; is a separate member, callable only
        /// on the class type.
        /// </summary>
        Task<Brand> IBrandRepo.CreateBrandAsync(BrandDTO brand)
        {
            throw new NotImplementedException();
        }
    }
}
