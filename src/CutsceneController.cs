/*
 * Reads a text file under Assets/Resources line by line and types each line into a UI Text, one
 * character every 0.1 seconds, with a one-second pause between lines. A left click fills in the
 * rest of the current line at once. WriteText and SkipText share currentLine and currentPosition
 * to track where typing stands.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class CutsceneController : MonoBehaviour
{
    private float delay = 0.1f;
    private List<string> CutsceneTexts;
    [SerializeField] private Text cutsceneText;

    [SerializeField] private string fileName;

    private FileInfo sourceFile;
    private StreamReader reader;

    private string text = " ";

    private int currentLine = 0, currentPosition = 0;

    // Start is called before the first frame update
    void Start()
    {
        CutsceneTexts = new List<string>();
        sourceFile = new FileInfo("Assets/Resources/" + fileName);
        reader = sourceFile.OpenText();
        currentLine = 0;
        // The loop stops only after ReadLine returns null, so the list ends with a null entry,
        // which WriteText and SkipText both skip.
        while (text != null)
        {
            text = reader.ReadLine();
            CutsceneTexts.Add(text);
        }
        reader.Close();
        StartCoroutine(WriteText());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SkipText(currentLine);
        }
    }

    IEnumerator WriteText()
    {
        foreach (string text in CutsceneTexts)
        {
            cutsceneText.text = string.Empty;
            currentPosition = 0;
            while (text != null && currentPosition < text.Length)
            {
                cutsceneText.text += text[currentPosition];
                currentPosition++;
                yield return new WaitForSeconds(delay);
            }
            yield return new WaitForSeconds(1f);
            currentLine++;
        }
        yield return null;
    }

    void SkipText(int index)
    {
        if (index < CutsceneTexts.Count && CutsceneTexts[index] != null)
        {
            // Appends the unwritten tail of the line and moves currentPosition to its end, so the
            // typing loop exits at its next check.
            cutsceneText.text += CutsceneTexts[index].Substring(currentPosition, CutsceneTexts[index].Length - currentPosition);
            currentPosition = CutsceneTexts[index].Length;
        }
    }
}
