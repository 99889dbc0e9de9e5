/*
 * Passes brand lookups by id to whichever IBrandRepo the container supplies, HTTP or mock.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;

namespace App_ConsoleDx.Services;

public class BrandService
{
    private readonly IBrandRepo _brandRepo;

    public BrandService(IBrandRepo brandRepo)
    {
        _brandRepo = brandRepo;
    }

    public Task<Brand> GetBrandByIdAsync(string brandId) => _brandRepo.GetBrandByIdAsync(brandId);
}
