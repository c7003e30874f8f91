/*
 * Overrides Start and Update with empty bodies, so the inherited advisor logic never runs here.
 */
using UnityEngine;
using UnityEngine.UI;



public class AdvisorRetreat: Advisor
{
    public override void Start()
    {}

    public override void Update()
    {}
    
}
