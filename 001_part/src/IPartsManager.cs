/*
 * Exposes a part's name; PartsManager implements it by returning its nm field.
 */
using UnityEngine;

public interface IPartsManager
{
	string GetName();
}
