using UnityEngine;
using UnityEngine.UI;
public class TrasmitterBar : MonoBehaviour
{
    public Image transmitting;
    public float fillConversion;
    public float fillerEnd;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Skips updates at exactly 0, so after a reset the bar keeps its previous fill until
        // progress resumes.
        if(GameManager.instance.beaconamount != 0){
            fillConversion = GameManager.instance.beaconamount;
            // The alarm completes at 100, so 50 fills the bar halfway.
            fillerEnd = fillConversion / 100;
            transmitting.fillAmount = fillerEnd;
        }
        
        
    }
}
