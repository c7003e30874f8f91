/*
 * Handles mouse hover and clicks on one map block, using references that DelayedStart supplies and
 * that must be set before any mouse event. White-sector blocks turn red on hover and go back to
 * white afterwards. Other blocks swap their tile and road sprites for white versions on hover, and
 * the saved originals come back on exit or click; these blocks also flip between two decor
 * objects. Each handler does nothing while the hunt flag or the building panel is active, and a
 * click passes the block's coordinates and this component to ShowPanel.
 */
using UnityEngine;

public class BlockHighlight : MonoBehaviour
{
    [SerializeField] private GameObject readyIndicator;
    private SpriteRenderer spriteRenderer;
    [SerializeField]private SpriteRenderer roadsSpriteRenderer;
    private ReflectorBuilding reflectorBuilding;
    private string coor = "";
    private Vector2Int coors = Vector2Int.zero;
    private Sprite blackVersionSprite;
    private Sprite blackRoadSprite;
    private bool whiteSector;
    private GameObject onDecor;
    private GameObject offDecor;
    private FieldConstruct fieldConstruct;
    private MapAuxilary mapAuxilary;



    public void DelayedStart(ReflectorBuilding rB, int x, int y, bool showIndicator, bool wt, GameObject onDec, GameObject offDec, FieldConstruct fC, MapAuxilary mA)
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        mapAuxilary = mA;
        reflectorBuilding = rB;
        whiteSector = wt;
        onDecor = onDec;
        offDecor = offDec;
        fieldConstruct = fC;
        // Label text passed to Dysplay on hover; x = 3, y = 5 gives "x = 3 y = 5".
        coor = "x = " + x.ToString() + " y = " + y.ToString();
        coors = new Vector2Int(x, y);
        // The ready indicator appears only when it is requested and the domain stored for these
        // coordinates has zero turns left.
        if(showIndicator && ChessClansKeeper.instanse.DIC_DOMAINS[coors].turnsLeft == 0){
            readyIndicator.SetActive(true);
        }
    }

    private void OnMouseEnter()
    {
        if (reflectorBuilding.SettingsMenuOpened || Store.HUNT || reflectorBuilding.PanelActive)
        {
            return;
        }
        if (whiteSector)
        {
            spriteRenderer.color = Color.red;
            roadsSpriteRenderer.color = Color.red;
        }
        else
        {
            ChangeImage(true);
            // Only onDecor is checked for null, so the two decor objects are expected to be
            // supplied together.
            if (onDecor != null){
                onDecor.SetActive(false);
                offDecor.SetActive(true);
            }
        }
        reflectorBuilding.Dysplay(coor);
    }
    private void OnMouseExit()
    {
        if (reflectorBuilding.PanelActive || Store.HUNT){
            return;
        }
        if (whiteSector)
        {
            spriteRenderer.color = Color.white;
            roadsSpriteRenderer.color = Color.white;
            return;
        }
        ChangeImage(false);
        if (onDecor != null){
            offDecor.SetActive(false);
            onDecor.SetActive(true);
        }
    }

    private void OnMouseDown()
    {
        if (reflectorBuilding.PanelActive || Store.HUNT || reflectorBuilding.SettingsMenuOpened)
        {
            return;
        }
        if (whiteSector)
        {
            spriteRenderer.color = Color.white;
            roadsSpriteRenderer.color = Color.white;
        }
        else{
            if (onDecor != null){
                offDecor.SetActive(false);
                onDecor.SetActive(true);
            }
            ChangeImage(false);
        }
        reflectorBuilding.ShowPanel(coors, this);
    }

    public void HideIndicator(){
        readyIndicator.SetActive(false);
    }

    private void ChangeImage(bool changeToWhite){
        if (changeToWhite){
            // The current sprites are saved so the restoring branch can put them back; the road
            // lookup takes the coordinates with x and y swapped.
            blackVersionSprite = spriteRenderer.sprite;
            blackRoadSprite = roadsSpriteRenderer.sprite;
            spriteRenderer.sprite = fieldConstruct.GetFreedomSprite(coors);
            roadsSpriteRenderer.sprite = mapAuxilary.GetWhiteRoadSprite(new Vector2Int(coors.y, coors.x));
        }
        else
        {
            if (blackVersionSprite != null)
            {
                spriteRenderer.sprite = blackVersionSprite;
                roadsSpriteRenderer.sprite = blackRoadSprite;
                // Clearing the saved sprite makes a second restore do nothing, for example an exit
                // that follows a click, instead of reapplying old sprites.
                blackVersionSprite = null;
            }
        }
    }
}
