using UnityEngine;

/// <summary>
/// A driving input in motor power units (-127 to 127). MixLeft and MixRight mix the vertical and
/// horizontal axes for the left and right wheels of a two-wheeled robot; any other name is read
/// as that input axis. scale -1 reverses it.
/// </summary>
public class Axis
{
    public readonly string name;
    public float scale = 1;

    public Axis(string name)
    {
        this.name = name;
    }

    public float Get()
    {
        float value;
        switch (name)
        {
            case "MixLeft":
                value = Input.GetAxis("Vertical") + Input.GetAxis("Horizontal");
                break;
            case "MixRight":
                value = Input.GetAxis("Vertical") - Input.GetAxis("Horizontal");
                break;
            default:
                value = Input.GetAxis(name);
                break;
        }
        return Mathf.Clamp(value, -1f, 1f) * 127f * scale;
    }

    public override string ToString()
    {
        return name;
    }
}
