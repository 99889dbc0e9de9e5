/*
 * Manages roles through the API's role endpoints, converting between the console's Role model and
 * the identity DTOs with ConsoleModelConvertor. The roles list is scoped to the signed-in user's
 * brand, which is taken from app state. The base constructor receives an extra true argument here.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Identity.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;

namespace App_ConsoleDx.Repos
{
	public class RoleRepo : BaseRepo, IRoleRepo
    {
        // Private Vars
        private readonly AppStateService _appState;
        public RoleRepo(HttpClient http,
            IConfiguration config,
            IAccessTokenProvider tokenProvider,
            AppStateService appState,
            AccessTokenHandlerService tokenHandler)
            : base(http, config, tokenProvider, tokenHandler, true)
        {
            _appState = appState;
        }

        public async Task<Role?> CreateRoleAsync(Role role)
        {
            RolePostDTO rolePostDTO = ConsoleModelConvertor.RoleToRolePostDTO(role);
			RoleDTO? responseRoleDTO = await ApiPostMethod<RoleDTO, RolePostDTO>($"role", rolePostDTO);
            // A null API response is converted from an empty RoleDTO, and a null conversion falls
            // back to a new Role. Callers therefore get a Role object rather than null.
            return ConsoleModelConvertor.RoleFromDTO(responseRoleDTO ?? new RoleDTO()) ?? new Role();
        }

        public async Task<bool> DeleteRoleAsync(Role role)
        {
            // The Role model itself, not a converted DTO, is passed as the delete payload.
            return await ApiDeleteMethod<Role>($"role", role);
        }

        public async Task<Role?> GetRoleByIdAsync(string id)
        {
            RoleDTO? role = await ApiGetMethod<RoleDTO>($"role/{id}");
            // A missing role yields an empty Role rather than null.
            return (role is not null) ? ConsoleModelConvertor.RoleFromDTO(role) : new Role();
        }

        public async Task<List<Role>?> GetRolesAsync()
        {
            // Because of the null-forgiving operators, a missing user or brand throws here instead
            // of returning an empty list.
            var rolesList = await ApiGetMethod<List<RoleDTO>>($"role/brand/{this._appState.User!.Brand!.BrandId}");
            return rolesList != null ? rolesList!.Select(x => ConsoleModelConvertor.RoleFromDTO(x)).ToList() : new List<Role>();
        }

        public async Task<bool> SaveRoleAsync(Role role)
        {
            RolePostDTO rolePostDTO = ConsoleModelConvertor.RoleToRolePostDTO(role);
			// Saving converts the role to RolePostDTO, the same shape used for create, and sends
			// it with PATCH.
			return await ApiPatchMethod($"role", rolePostDTO);
        }

        public async Task<RoleDTO?> CreateBrandAdminRole(Lib_Common.Identity.Dto.RolePostBrandAdminDTO exclPermsData)
        {
            return await ApiPostMethod<RoleDTO, Lib_Common.Identity.Dto.RolePostBrandAdminDTO>("role/brand_admin", exclPermsData);
        }

        public async Task<bool> UpdateBrandAdminRole(RolePostBrandAdminDTO exclPermsData)
        {
            return await ApiPatchMethod("role/brand_admin", exclPermsData);
        }
        
    }
}
