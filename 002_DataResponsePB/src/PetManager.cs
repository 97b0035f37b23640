/*
 * Keeps the pets, one per player id, as a List<Pet> subclass. The constructor subscribes to
 * GameManager's global show-pet switch. When the switch flips, only the local player's pet has its
 * visual built or released. AddPet updates an existing player's pet in place or adds a new one,
 * and RemovePet and RemoveAllPet dispose visuals before dropping entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetManager : List<Pet>
{
    private GameManager _parent;
    
    private Transform _petHolder;

    private bool _isActive;
    
    public PetManager(GameManager parent, Transform petHolder)
    {
        _parent = parent;
        _petHolder = petHolder;
        
        _parent.AddSub_ShowPetGlobal(SetShowVisualPetGlobal);
    }

    private void SetShowVisualPetGlobal(bool set)
    {
        _isActive = set;

        // One character per account: the local account's character is the own player.
        var characters = new List<long> { _parent.GetMyId() };

        foreach (var character in characters)
        {
            // A player with no pet in the list is skipped.
            var exist = CheckPetExist(character);
            if (!exist)
                continue;
            
            var pet = GetPet(character);
            
            if (!set)
            {
                pet.DisposeVisual();
            }
            else
            {
                pet.InitVisual();
            }
        }
    }

    private bool CheckPetExist(long idPet)
    {
        bool result = false;
        foreach (var pet in this)
        {
            if (pet.GetId() == idPet)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    private Pet GetPet(long idPet)
    {
        Pet result = null;
        foreach (var pet in this)
        {
            if (pet.GetId() == idPet)
            {
                result = pet;
                break;
            }
        }

        return result;
    }

    public Transform GetPetHolder()
    {
        return _petHolder;
    }

    public void AddPet(Data_PetProperties data, Transform master)
    {
        bool isEcho = false;
        
        foreach (var pet in this)
        {
            if (pet.GetId() == data.IdPlayer)
            {
                pet.UpdateData(data, master);
                
                isEcho = true;
                
                break;
            }
        }

        if (isEcho == false)
        {
            // Only the local player's new pet shows its visual at once.
            bool idLocalPlayer = data.IdPlayer == _parent.GetMyId();
            var pet = new Pet(this, data, master, idLocalPlayer);
            
            Add(pet);
        }
    }

    public void RemovePet(long idPlayer)
    {
        foreach (var pet in this)
        {
            if (pet.GetId() == idPlayer)
            {
                pet.Dispose();
                // Removing during foreach works only because the break follows at once; continuing
                // the loop would throw.
                Remove(pet);
                break;
            }
        }
    }

    public void RemoveAllPet()
    {
        foreach (var pet in this)
        {
            pet.Dispose();
        }

        // The list is cleared after the loop, since clearing during enumeration would throw.
        Clear();
    }

    /// <summary>
    /// Returns the last value set by the switch, or false if it has never fired.
    /// </summary>
    public bool GetActiveGlobal()
    {
        return _isActive;
    }
}
