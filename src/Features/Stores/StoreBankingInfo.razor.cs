/*
 * Backs a dialog that loads a store's banking details through the store repository, lets the user
 * edit them under an EditContext, and saves them back. OpenDlgAsync has to run before Submit,
 * because it creates the EditContext that Submit validates. A failed validation opens a popup
 * instead of saving. Both loading and saving set appState.InProgress around the repository call
 * and pass any ApiException to the shared handler.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using App_ConsoleDx.Components;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Exceptions;

namespace App_ConsoleDx.Features.Stores;

[Authorize]
public partial class StoreBankingInfo : ComponentBase
{
    #region Injects

    [Inject]
    private IStoreRepo _storeRepo { get; set; }

    [Inject]
    private ApiExceptionHandler apiExHandler { get; set; }

    [Inject]
    private AppStateService appState { get; set; }
    #endregion

    [Parameter]
    public string StoreKey 
    { 
        get; 
        set; 
    }

    StoreBanking Bank { get; set; } = new StoreBanking();

    EditContext _editContext;

    /// <summary>
    /// Set by Submit when validation fails, so the popup shows instead of a save.
    /// </summary>
    bool _validPopupOpen = false;
    bool _isVisible { get; set; }

    bool _isNew = false;

    #region Methods

    private async Task Submit()
    {
        if (_editContext.Validate())
        {
            await SaveBankingAsync();
        }
        else
        {
            _validPopupOpen = true;
        }
    }

    /// <summary>
    /// Copies only the four edited fields into a new StoreBanking keyed by the StoreKey parameter.
    /// The save therefore uses the component's key, not a key carried by the loaded record. The
    /// finally block hides the dialog whether the save succeeds or throws ApiException.
    /// </summary>
    private async Task SaveBankingAsync()
    {
        try
        {
            appState.InProgress = true;

            StoreBanking bank = new StoreBanking()
            {
                StoreKey = StoreKey,
                AccountNumber = Bank.AccountNumber,
                RoutingNumber = Bank.RoutingNumber,
                BankName = Bank.BankName
            };

            await _storeRepo.UpdateBankingInfoAsync(ConsoleModelConvertor.StoreBankingToDTO(bank));
        }
        catch(ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            appState.InProgress = false;
            _isVisible = false;
        }
    }
    #endregion

    #region Public Methods

    public async Task OpenDlgAsync()
    {
        try
        {
            appState.InProgress = true;

            var bank = await _storeRepo.GetBankingInfoAsync(StoreKey);

            // A null result from the repository marks the record as new, and that null is still
            // passed to the converter below.
            if (bank == null)
            {
                _isNew = true;
            }
            else
            {
                _isNew = false;
            }

            Bank = ConsoleModelConvertor.StoreBankingFromDTO(bank);
            // Rebuilt on each opening so that validation tracks the newly loaded Bank instance,
            // not the previous one.
            _editContext = new EditContext(Bank);

            _isVisible = true;
            StateHasChanged();
        }
        catch(ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            appState.InProgress = false;
        }
    }

    #endregion

    #region Events

    private void OnClosed()
    {
        _isVisible = false;
    }

    #endregion
}
