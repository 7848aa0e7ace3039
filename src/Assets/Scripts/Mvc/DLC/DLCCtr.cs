/*
 * Controller singleton that holds the DLCView instance, which the view assigns once it has loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DLCCtr : Controller<DLCCtr>
{
    public DLCView view;
}
