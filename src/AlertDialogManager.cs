using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The alert dialog. Callers set the static text and flags before instantiating it; confirm raises
/// AlertDialogConfirmButtonClicked and closes the dialog, close only closes it.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
    public static string descriptionText;
    public static bool enableCloseButton;
    public static bool shouldShowCoinWidget;
    public static event Action AlertDialogConfirmButtonClicked;
    public Text description;
    public GameObject closeButton;
    public GameObject coinWidget;

    void Start()
    {
        description.text = descriptionText;
        closeButton.SetActive(enableCloseButton);
        coinWidget.SetActive(shouldShowCoinWidget);
    }

    public void confirmButtonClicked()
    {
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    public void closeButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }
}
