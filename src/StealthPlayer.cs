/*
 * Stealth player setup that takes its helpers from the deck object, using StealthGamemanager as
 * the game manager.
 */
using UnityEngine;

public class StealthPlayer : SabotagePlayer
{
    public override void Start()
    {
        utils = deck.GetComponent<Utils>();
        gameManager = deck.GetComponent<StealthGamemanager>();
        playerHunter = GetComponent<PlayerHunter>();
        particleController = deck.GetComponent<ParticleController>();
        simpleSpawner = deck.GetComponent<SimpleSpawner>();
    }
}
