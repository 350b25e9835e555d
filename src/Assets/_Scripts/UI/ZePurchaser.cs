using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases (the object tagged "ZePurch"). The store is initialised when the object starts;
/// purchases report through RenlatiaLife.OnBuy10Lives / OnBuy10LivesFail, a failed restore through
/// RenlatiaLife.OnBuyRestoreFail.
/// </summary>
public class ZePurchaser : MonoBehaviour
{
	private const string C_FULL_GAME_PRODUCT = "renlatia.fullgame";
	private const string C_LIVES10_PRODUCT = "renlatia.lives10";

	private Action _onInitSuccess;
	private Action _onInitFailed;

	public bool IsInitSuccess { get; private set; }

	/// <summary>Callbacks of the store's initialisation, which starts when this object becomes active.</summary>
	public void InitBeforeActivate(Action onInitSuccess, Action onInitFailed)
	{
		_onInitSuccess = onInitSuccess;
		_onInitFailed = onInitFailed;
	}

	private void Start()
	{
		Store.Initialize(OnStoreInitialized, OnStoreInitializeFailed);
	}

	private void OnStoreInitialized()
	{
		IsInitSuccess = true;

		if (_onInitSuccess != null)
		{
			_onInitSuccess();
		}
	}

	private void OnStoreInitializeFailed(string errMsg)
	{
		IsInitSuccess = false;
		Debug.Log("Store initialisation failed: " + errMsg);

		if (_onInitFailed != null)
		{
			_onInitFailed();
		}
	}

	/// <summary>Whether the full version is owned: onHasAccess if the store holds its receipt, else onNoAccess.</summary>
	public void CheckFullAccessProduct(Action onHasAccess, Action onNoAccess)
	{
		if (Store.HasReceipt(C_FULL_GAME_PRODUCT))
		{
			onHasAccess();
		}
		else
		{
			onNoAccess();
		}
	}

	public void BuyFullVersion()
	{
		Store.Purchase(C_FULL_GAME_PRODUCT, RenlatiaLife.OnBuy10Lives, RenlatiaLife.OnBuy10LivesFail);
	}

	public void BuyConsumableLives10()
	{
		Store.Purchase(C_LIVES10_PRODUCT, RenlatiaLife.OnBuy10Lives, RenlatiaLife.OnBuy10LivesFail);
	}

	/// <summary>Restores the bought full version (iOS): a restored receipt unlocks the game like a purchase.</summary>
	public void RestorePurchases()
	{
		Store.RestoreTransactions(OnRestored);
	}

	private void OnRestored(bool success, string errMsg)
	{
		if (!success)
		{
			RenlatiaLife.OnBuyRestoreFail(errMsg);
			return;
		}

		if (Store.HasReceipt(C_FULL_GAME_PRODUCT))
		{
			RenlatiaLife.OnBuy10Lives();
		}
		else
		{
			RenlatiaLife.OnBuyRestoreFail("Nothing to restore: the full version was not bought with this account");
		}
	}
}
