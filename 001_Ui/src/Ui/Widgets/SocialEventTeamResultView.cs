/*
 * Displays one team's result in a social event, with a score label and two pairs of images. The
 * win and lose methods each turn on one icon and turn off the other, and the team methods do the
 * same for the two backgrounds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets
{
    public class SocialEventTeamResultView : MonoBehaviour
    {

        [SerializeField] private Text _score;
        [SerializeField] private Image _iconWin;
        [SerializeField] private Image _iconLose;
        [SerializeField] private Image _backgroundPlayerTeam;
        [SerializeField] private Image _backgroundOtherTeam;

        public void ShowWin()
        {
            _iconWin.gameObject.SetActive(true);
            _iconLose.gameObject.SetActive(false);
        }

        public void ShowLose()
        {
            _iconWin.gameObject.SetActive(false);
            _iconLose.gameObject.SetActive(true);
        }

        public void SetPlayerTeam()
        {
            _backgroundPlayerTeam.gameObject.SetActive(true);
            _backgroundOtherTeam.gameObject.SetActive(false);
        }

        public void SetOtherTeam()
        {
            _backgroundPlayerTeam.gameObject.SetActive(false);
            _backgroundOtherTeam.gameObject.SetActive(true);
        }
        
        public void SetScore(int score)
        {
            _score.text = score.ToString();
        }
    }
}
