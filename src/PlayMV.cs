/*
 * Runs a timed intro. Start waits waitValvavioLog seconds, hides imgValvavioLog if it is assigned,
 * then waits the remainder so the scene named by StringTable.lrz loads waitLoadLevel seconds after
 * Start. For example, with 2 and 5 the image hides at 2 seconds and loading starts at 5.
 */
using System.Collections;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayMV : MonoBehaviour
{
    private float waitValvavioLog;
    private float waitLoadLevel;

    [SerializeField]
    private Image imgValvavioLog;

    private void Awake()
    {
    }

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(waitValvavioLog);
        if (null!=imgValvavioLog)
        {
            imgValvavioLog.gameObject.SetActive(false);
        }
        StartCoroutine(LoadLevel(waitLoadLevel -  waitValvavioLog));
    }

    private IEnumerator LoadLevel(float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(StringTable.lrz());
    }
}
