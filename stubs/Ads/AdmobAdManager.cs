// Stand-in for the game's AdMob ad manager (Google Mobile Ads), which is not available here.
// It shows no ads: CheckInterstital() does nothing.
using UnityEngine;

public class AdmobAdManager : MonoBehaviour
{
    public void CheckInterstital()
    {
    }
}
