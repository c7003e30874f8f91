/*
 * Shows weapon cards flying to a right or left stack on the canvas, using a pool of six prefab
 * cards made in Awake. DysplayCard takes the first pooled card, offsets it by how many cards that
 * side already shows and hands it to CardRoatation. CardRoatation returns the card through
 * AddToSleep when its flight is done.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardController : MonoBehaviour {
    [SerializeField] GameObject cardPrefab;
    [SerializeField] Transform canvasTransform;
    [SerializeField] Sprite[] abilitySprites;
    [SerializeField] Sprite[] cardBacks;
    [SerializeField] WeaponType[] weaponTypes;

    [Tooltip("Указать ссылку для анимированных текстов при применени способностей")]
    [SerializeField] AnimatedTextSimple animatedTextSimple;
    readonly List<CardRoatation> sleepingCards = new List<CardRoatation>();

    readonly Vector2[] possibleRot = {
        new Vector3(0f, -360f,0f),
        new Vector3(0f, 360f,0f)
    };

    Dictionary<WeaponType, Sprite> S_DIC;
    Dictionary<WeaponType, Sprite> S_BACK_DIC;

    [SerializeField] Transform rightCardTargetPointTransform;
    [SerializeField] Transform leftCardTargetPointTransform;
    int rightSideCardCounter;
    int leftSideCardCounter;

    void Awake() {
        S_DIC = new Dictionary<WeaponType, Sprite>();
        S_BACK_DIC = new Dictionary<WeaponType, Sprite>();

        // weaponTypes and cardBacks are read at the same index as abilitySprites, so they need at
        // least its length, and a repeated weapon type throws on Add.
        for (int i = 0; i < abilitySprites.Length; i++) {
            S_DIC.Add(weaponTypes[i], abilitySprites[i]);
            S_BACK_DIC.Add(weaponTypes[i], cardBacks[i]);
        }

        // No more cards are created later, so at most six cards can be out before some return
        // through AddToSleep.
        for (int i = 0; i < 6; i++) {
            GameObject newGo = GameObject.Instantiate(cardPrefab);
            newGo.transform.SetParent(canvasTransform);
            newGo.transform.position = new Vector3(-100, 0, 0);
            CardRoatation cR = newGo.GetComponent<CardRoatation>();
            cR.SetKeyParams(this);
            sleepingCards.Add(cR);
            newGo.SetActive(false);
        }
    }

    // Создать карту в определенный момент (когда поток управления доберется до нужного места)
    public void DysplayCard(Vector3 startPosition, int spawnRule, WeaponType wt) {
        animatedTextSimple.DysplayPhrase(Store.instanse.DICT_DEFS[wt].hisName, 1.2f, AnStatus.increasing);
        sleepingCards[0].gameObject.transform.position = new Vector3(-100, 0, 0);
        sleepingCards[0].gameObject.SetActive(true);

        Vector2 tempPos;
        // Each card already on a side shifts the next one by 10 right and 10 down, so the third
        // right-hand card lands at the target plus (20, -20). spawnRule also indexes possibleRot,
        // so it must be 0 or 1.
        if (spawnRule == 1) {
            tempPos = ((Vector2)rightCardTargetPointTransform.position + new Vector2(10f * rightSideCardCounter, -10f * rightSideCardCounter));
            rightSideCardCounter++;
        } else {
            tempPos = ((Vector2)leftCardTargetPointTransform.position + new Vector2(10f * leftSideCardCounter, -10f * leftSideCardCounter));
            leftSideCardCounter++;
        }

        sleepingCards[0].DelayedStart(startPosition, possibleRot[spawnRule], tempPos, S_DIC[wt], spawnRule, S_BACK_DIC[wt]);
        sleepingCards.RemoveAt(0);
    }

    // Карта отработала положенное и возвращается в резерв
    public void AddToSleep(CardRoatation cR, int sI) {
        // Decrementing here moves the next card on that side one offset back toward the side's
        // target point.
        if (sI == 1) {
            rightSideCardCounter--;
        } else {
            leftSideCardCounter--;
        }

        sleepingCards.Add(cR);
        cR.gameObject.SetActive(false);
    }
}
