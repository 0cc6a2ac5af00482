// Stand-in for DOTween's path component (DG.Tweening.DOTweenPath). The motion along the path is the
// renderer's and is not rebuilt: the component only keeps whether its path plays.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public bool isPlaying;

        public void DOPlay()
        {
            isPlaying = true;
        }

        public void DOPause()
        {
            isPlaying = false;
        }
    }
}
