/*
 * Pairs one player's pet data with a pooled PetVisual that follows the master Transform.
 * PetManager creates and owns each Pet. InitVisual takes the visual from the pool by skin name and
 * parents it under the manager's holder, and DisposeVisual hands it back.
 */
using UnityEngine;

public class Pet
{
    private PetManager _parent;
    
    private Data_PetProperties _data;

    private PetVisual _visual;

    private Transform _master;

    public Pet(PetManager parent, Data_PetProperties data, Transform master, bool showPet)
    {
        _parent = parent;
        _data = data;
        _master = master;
        
        if(showPet)
            InitVisual();
    }
    
    public void InitVisual()
    {
        // The pool key is "SparrowPet_" plus the skin enum's ToString, which is its member name,
        // or its number if the value is undefined.
        var petVisual = JalnoVia.DesignPattern.PoolingObject.Instance.GetObject("SparrowPet_" + _data.IdSkin).GetComponent<PetVisual>();

        var petHolder = _parent.GetPetHolder();
        petVisual.transform.SetParent(petHolder);
        
        // The old visual is released only after the new one is taken, so a skin change always
        // leaves one visual in place.
        if (_visual != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_visual);
        }
        
        _visual = petVisual;
        _visual.Init(_data, _master);
    }

    public void DisposeVisual()
    {
        if (_visual != null)
        {
            JalnoVia.DesignPattern.PoolingObject.Instance.ReturnObject(_visual);
        }

        _visual = null;
    }

    public void Dispose()
    {
        DisposeVisual();
    }

    public long GetId()
    {
        return _data.IdPlayer;
    }

    /// <summary>
    /// The visual is rebuilt only when the skin changes and a visual is shown; a new master alone,
    /// or a hidden pet, does not spawn anything.
    /// </summary>
    public void UpdateData(Data_PetProperties data, Transform master)
    {
        bool isEcho = false;
        if (_data.IdSkin != data.IdSkin)
            isEcho = true;
        
        _data = data;
        _master = master;
        
        if(isEcho && _visual != null)
            InitVisual();
    }
}
