/*
 * Carries the current city list, which CityView.refreshView sets and which the city views and
 * components read.
 */
using System.Collections.Generic;
public class CityViewModel
{
    public List<CityTroopItem> curStarCities;
}
