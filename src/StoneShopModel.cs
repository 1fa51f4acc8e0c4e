/*
 * Holds no data; its only constructor takes no arguments and does nothing.
 */
using UnityEngine;
using BrireFen.WebApi;


public class StoneShopModel
{
    public StoneShopModel() { }

}
