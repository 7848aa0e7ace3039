/*
 * Serializable wrapper that carries a single star id as a public field.
 */
using System;
[Serializable]
public class selectStarId
{

    public int starId;
}
