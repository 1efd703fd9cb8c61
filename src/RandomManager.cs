/*
 * Picks one target at random by weight. Elements and their probabilities are added through
 * FillInRandomElement. Each pick turns the probabilities into cumulative integer bounds scaled by
 * size, draws an integer, and returns the first element whose bound reaches it. If the
 * probabilities sum below 1, a draw can exceed every bound; index then stays 0 and the first
 * element is returned. At least one element is required, since the final lookup indexes the list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 按概率随机抽取元素
/// </summary>
public class RandomManager<T>
{
    private List<RandomElement<T>> m_randomElements = new List<RandomElement<T>>();
    // One generator serves every call, so picks made within one clock tick still differ.
    private static Random m_random = new Random();

    public void FillInRandomElement(RandomElement<T> randomElement)
    {
        m_randomElements.Add(randomElement);
    }

    public void FillInRandomElement(IEnumerable<RandomElement<T>> randomElements)
    {
        m_randomElements.AddRange(randomElements);
    }

    public List<RandomElement<T>> RandomElements
    {
        get
        {
            return m_randomElements;
        }
    }

    public T SysRandomGetTaget(int size)
    {
        int value;
        int index = 0;
        int count = m_randomElements.Count;
        float total = 0f;
        int[] bounds = new int[count];
        for (int i = 0; i < count; i++)
        {
            total += m_randomElements[i].Probability;
            // Example: probabilities 0.2, 0.5 and 0.3 with size 100 give bounds 20, 70 and 100, so
            // a draw of 45 returns the second element.
            bounds[i] = (int)(total * size);
        }
        // Next(1, size) draws from 1 to size-1; with size 100, the value 100 never occurs.
        value = m_random.Next(1, size);
        for (int i = 0; i < count; i++)
        {
            if (bounds[i] >= value)
            {
                index = i;
                break;
            }
        }
        return m_randomElements[index].Target;
    }

    public T U3DRandomGetTaget(int size)
    {
        // The integer overload of Range excludes size, so the draw runs from 0 to size-1, and a 0
        // always lands on the first element.
        int value = UnityEngine.Random.Range(0, size);
        int index = 0;
        int count = m_randomElements.Count;
        float total = 0f;
        int[] bounds = new int[count];
        for (int i = 0; i < count; i++)
        {
            total += m_randomElements[i].Probability;
            bounds[i] = (int)(total * size);
        }
        for (int i = 0; i < count; i++)
        {
            if (bounds[i] >= value)
            {
                index = i;
                break;
            }
        }
        return m_randomElements[index].Target;
    }
}

/// <summary>
/// 随机元素及其概率
/// </summary>
public class RandomElement<T>
{
    public RandomElement(T target, float probability)
    {
        Target = target;
        Probability = probability;
    }

    public T Target { get; private set; }

    public float Probability { get; private set; }
}
