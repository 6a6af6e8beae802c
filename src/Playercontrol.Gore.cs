/*
 * Spawns gore pieces at a hit point by reusing named children of shellCasingDepot instead of
 * creating objects. Each piece is looked up by a type prefix plus a cycling counter, moved to the
 * hit position with a small random offset, given a random z rotation and a uniform random scale,
 * and then recorded as one entry on each of five parallel stacks: shells, shellsX, shellsY,
 * shellsSpin and shellsMaterial. The counters whichBrain, whichSpleen, whichOrgan, whichEyeball
 * and whichLimb wrap from 5 back to 1, and whichBlood wraps from 15 back to 1. These counters are
 * shared by all four methods, so a melee splat advances the same blood counter a headshot uses.
 */
using UnityEngine;

public partial class Playercontrol : MonoBehaviour
{
    /// <summary>
    /// Plays one of two death sounds, then launches nine pieces: one brain, two spleens, four blood
    /// pieces, one organ and one eyeball. whatDirection is added to every horizontal value, which
    /// biases the whole spray toward one side.
    /// </summary>
    public virtual void zombieHeadshot(Vector3 whatPosition, float whatDirection)
    {
        // The int overload of Random.Range excludes its upper bound, so this yields 0 or 1, and
        // each sound has an even chance.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            zombieDeath1Sound.Play();
        }
        else
        {
            zombieDeath2Sound.Play();
        }
        Transform t = null;
        Vector3 angles;
        // Find returns null when no child has this name, and the next line would then throw, so
        // the depot must hold children named brains1 to brains5, and likewise for the other
        // prefixes and counter ranges used here.
        t = shellCasingDepot.Find("brains" + whichBrain);
        // The offset is at most 0.1 in x and y, and z is taken unchanged from whatPosition, so
        // pieces start bunched at the hit point but not exactly stacked.
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        float scale = 0f;
        int y = 0;
        angles = t.localEulerAngles;
        // Only the z angle is replaced. The existing x and y angles are read back and kept.
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.3f, 1.8f);
        // The scale is uniform on all three axes. For example, a scale of 1.5 gives (1.5, 1.5,
        // 1.5).
        t.localScale = new Vector3(scale, scale, scale);
        // The counter steps through 1 to 5 and then wraps. For example, if it is at 5 it becomes 6
        // and is reset to 1, so the next brain reuses brains1 wherever that piece currently is.
        whichBrain = whichBrain + 1;
        if (whichBrain > 5)
        {
            whichBrain = 1;
        }
        // Every piece pushes exactly one value onto each of the five stacks, in the same order.
        // This keeps entries at the same depth describing the same piece. Skipping one push would
        // shift the pairing for every piece beneath it.
        shells.Push(t);
        // The horizontal value is a random spread plus whatDirection. For example, with
        // whatDirection 1 it falls in -1.2 to 3.2.
        shellsX.Push(UnityEngine.Random.Range(-2.2f, 2.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(6.1f, 11.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, 3.3f));
        shellsMaterial.Push(2);
        // Each spleen also advances whichSpleen, so this call takes two consecutive spleen names,
        // such as spleen2 and then spleen3.
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.5f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        // This first spleen gets a spread of 0.2 to 3.2 and the second gets -3.2 to -0.2, so
        // relative to whatDirection they always go to opposite sides. With whatDirection 0 the
        // first lands in 0.2 to 3.2 and the second in -3.2 to -0.2.
        shellsX.Push(UnityEngine.Random.Range(0.2f, 3.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(4.1f, 7.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.5f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-3.2f, -0.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(4.1f, 7.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        // The loop runs for y = 1 through 4, which gives four blood pieces.
        for (y = 1; y < 5; y++)
        {
            t = shellCasingDepot.Find("blood" + whichBlood);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(0.6f, 1.7f);
            t.localScale = new Vector3(scale, scale, scale);
            whichBlood = whichBlood + 1;
            // Blood cycles through 15 names rather than 5, so blood1 to blood15 must all exist in
            // the depot.
            if (whichBlood > 15)
            {
                whichBlood = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(6.1f, 12.2f));
            // Blood pieces push the fixed code 777 instead of a random spin like the other pieces.
            shellsSpin.Push(777);
            shellsMaterial.Push(4);
        }
        t = shellCasingDepot.Find("organ" + whichOrgan);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1f, 1.3f);
        t.localScale = new Vector3(scale, scale, scale);
        whichOrgan = whichOrgan + 1;
        if (whichOrgan > 5)
        {
            whichOrgan = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(8.1f, 10.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
        shellsMaterial.Push(2);
        // The eyeball uses the same horizontal, vertical and spin ranges as the organ above it.
        t = shellCasingDepot.Find("eyeball" + whichEyeball);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        // Both bounds are 1.7, so every eyeball gets a scale of exactly 1.7.
        scale = UnityEngine.Random.Range(1.7f, 1.7f);
        t.localScale = new Vector3(scale, scale, scale);
        whichEyeball = whichEyeball + 1;
        if (whichEyeball > 5)
        {
            whichEyeball = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(8.1f, 10.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
        shellsMaterial.Push(2);
    }

    /// <summary>
    /// Launches only three blood pieces, with no sound and no organs. Its vertical range of 6.1 to
    /// 16.2 reaches higher than the headshot's 6.1 to 12.2.
    /// </summary>
    public virtual void meleeSplat(Vector3 whatPosition, float whatDirection)
    {
        int y = 0;
        Transform t = null;
        Vector3 angles;
        float scale = 0f;
        // The loop runs for y = 1 through 3, which gives three pieces. It advances the same
        // whichBlood counter that the other methods use.
        for (y = 1; y < 4; y++)
        {
            t = shellCasingDepot.Find("blood" + whichBlood);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(0.8f, 1.9f);
            t.localScale = new Vector3(scale, scale, scale);
            whichBlood = whichBlood + 1;
            if (whichBlood > 15)
            {
                whichBlood = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(6.1f, 16.2f));
            shellsSpin.Push(777);
            shellsMaterial.Push(4);
        }
    }

    /// <summary>
    /// Launches twelve pieces with no sound: a brain, an eyeball, two spleens, four blood pieces,
    /// three organs and one limb. Most vertical ranges here run higher than in zombieHeadshot; for
    /// example, the brain's range is 6.1 to 17.2 instead of 6.1 to 11.2.
    /// </summary>
    public virtual void goreBomb(Vector3 whatPosition, float whatDirection)
    {
        Transform t = null;
        Vector3 angles;
        t = shellCasingDepot.Find("brains" + whichBrain);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        float scale = 0f;
        int y = 0;
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        // The brain scale range here is 1.3 to 1.4, narrower than the headshot's 1.3 to 1.8.
        scale = UnityEngine.Random.Range(1.3f, 1.4f);
        t.localScale = new Vector3(scale, scale, scale);
        whichBrain = whichBrain + 1;
        if (whichBrain > 5)
        {
            whichBrain = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-2.2f, 2.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(6.1f, 17.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, 3.3f));
        shellsMaterial.Push(2);
        t = shellCasingDepot.Find("eyeball" + whichEyeball);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.7f, 1.7f);
        t.localScale = new Vector3(scale, scale, scale);
        whichEyeball = whichEyeball + 1;
        if (whichEyeball > 5)
        {
            whichEyeball = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(8.1f, 16.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
        shellsMaterial.Push(2);
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.5f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(0.2f, 3.2f) + whatDirection);
        // The two spleens still split to opposite sides of whatDirection, but their vertical
        // ranges differ, 4.1 to 16.2 here and 4.1 to 12.2 for the second.
        shellsY.Push(UnityEngine.Random.Range(4.1f, 16.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.4f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-3.2f, -0.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(4.1f, 12.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        for (y = 1; y < 5; y++)
        {
            t = shellCasingDepot.Find("blood" + whichBlood);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(0.8f, 1.9f);
            t.localScale = new Vector3(scale, scale, scale);
            whichBlood = whichBlood + 1;
            if (whichBlood > 15)
            {
                whichBlood = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(6.1f, 16.2f));
            shellsSpin.Push(777);
            shellsMaterial.Push(4);
        }
        // The loop runs three times, so three consecutive organ names are used. For example,
        // starting at whichOrgan 4 it takes organ4, organ5 and organ1.
        for (y = 1; y < 4; y++)
        {
            t = shellCasingDepot.Find("organ" + whichOrgan);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(1.4f, 1.9f);
            t.localScale = new Vector3(scale, scale, scale);
            whichOrgan = whichOrgan + 1;
            if (whichOrgan > 5)
            {
                whichOrgan = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(8.1f, 15.2f));
            shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
            shellsMaterial.Push(2);
        }
        // This loop runs only once, for y = 1. It is the only place in these methods that uses the
        // limb prefix and whichLimb.
        for (y = 1; y < 2; y++)
        {
            t = shellCasingDepot.Find("limb" + whichLimb);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(1f, 1.3f);
            t.localScale = new Vector3(scale, scale, scale);
            whichLimb = whichLimb + 1;
            if (whichLimb > 5)
            {
                whichLimb = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(8.1f, 15.2f));
            shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
            // Limbs push material code 3. The other codes pushed here are 2 for brains, organs and
            // eyeballs, 4 for blood and 5 for spleens.
            shellsMaterial.Push(3);
        }
    }

    /// <summary>
    /// Launches seven pieces with no sound: a brain, two spleens, three blood pieces and one organ,
    /// with no eyeball. Every vertical range here tops out at 5.2 or 6.2, well below the other
    /// methods, so these pieces rise less than those from a headshot or goreBomb.
    /// </summary>
    public virtual void zombieGutshot(Vector3 whatPosition, float whatDirection)
    {
        Transform t = null;
        Vector3 angles;
        t = shellCasingDepot.Find("brains" + whichBrain);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        float scale = 0f;
        int y = 0;
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.3f, 1.4f);
        t.localScale = new Vector3(scale, scale, scale);
        whichBrain = whichBrain + 1;
        if (whichBrain > 5)
        {
            whichBrain = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-2.2f, 2.2f) + whatDirection);
        // The range is 1.1 to 5.2, compared with 6.1 to 11.2 for the headshot brain.
        shellsY.Push(UnityEngine.Random.Range(1.1f, 5.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-3.2f, 3.3f));
        shellsMaterial.Push(2);
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.5f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(0.2f, 3.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(1.1f, 5.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        t = shellCasingDepot.Find("spleen" + whichSpleen);
        t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        angles = t.localEulerAngles;
        angles.z = UnityEngine.Random.Range(0f, 360f);
        t.localEulerAngles = angles;
        scale = UnityEngine.Random.Range(1.1f, 1.4f);
        t.localScale = new Vector3(scale, scale, scale);
        whichSpleen = whichSpleen + 1;
        if (whichSpleen > 5)
        {
            whichSpleen = 1;
        }
        shells.Push(t);
        shellsX.Push(UnityEngine.Random.Range(-3.2f, -0.2f) + whatDirection);
        shellsY.Push(UnityEngine.Random.Range(1.1f, 5.2f));
        shellsSpin.Push(UnityEngine.Random.Range(-1.2f, -1.3f));
        shellsMaterial.Push(5);
        // The loop runs for y = 1 through 3, one piece fewer than the headshot loop.
        for (y = 1; y < 4; y++)
        {
            t = shellCasingDepot.Find("blood" + whichBlood);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(0.8f, 1.9f);
            t.localScale = new Vector3(scale, scale, scale);
            whichBlood = whichBlood + 1;
            if (whichBlood > 15)
            {
                whichBlood = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            // Blood here gets 1.1 to 6.2, slightly above the other gutshot pieces' upper limit of
            // 5.2.
            shellsY.Push(UnityEngine.Random.Range(1.1f, 6.2f));
            shellsSpin.Push(777);
            shellsMaterial.Push(4);
        }
        // This single-pass loop adds one organ, using the larger 1.4 to 1.9 scale range also used
        // by goreBomb.
        for (y = 1; y < 2; y++)
        {
            t = shellCasingDepot.Find("organ" + whichOrgan);
            t.position = whatPosition + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
            angles = t.localEulerAngles;
            angles.z = UnityEngine.Random.Range(0f, 360f);
            t.localEulerAngles = angles;
            scale = UnityEngine.Random.Range(1.4f, 1.9f);
            t.localScale = new Vector3(scale, scale, scale);
            whichOrgan = whichOrgan + 1;
            if (whichOrgan > 5)
            {
                whichOrgan = 1;
            }
            shells.Push(t);
            shellsX.Push(UnityEngine.Random.Range(-4.2f, 4.2f) + whatDirection);
            shellsY.Push(UnityEngine.Random.Range(1.1f, 5.2f));
            shellsSpin.Push(UnityEngine.Random.Range(-3.2f, -1.3f));
            shellsMaterial.Push(2);
        }
    }
}
