/*
 * Static parsers that turn newline-split text assets into conversation subjects, intro pages,
 * three menu strings and quiz questions. Each one reads lines in a fixed order through a running
 * index and skips blank lines only where a record would start. A '#' in text lines becomes a line
 * break, and the list parsers clear their target list first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConversationFileParser
{
	public static void ParseSubjectsFile(TextAsset asset, List<ConvSubject> list)
	{
		list.Clear();
		string[] lines = asset.text.Split('\n');
		
		int i =0;
		while (i < lines.Length){
			
			// Remove empty lines
			if (lines[i].Trim().Length == 0){
				i++;
				continue;
			}
			
			ConvSubject newSubj = new ConvSubject();
			newSubj.subject = lines[i++].Trim();
			newSubj.soundFile = lines[i++].Trim();
			// The page count sets how many pose/text line pairs follow; for example, 2 means four
			// more lines before the next record.
			newSubj.numPages = Convert.ToInt32(lines[i++].Trim());
			
			newSubj.pages = new List<ConvPage>(newSubj.numPages);
			
			for(int j = 0; j < newSubj.numPages; j++){
				ConvPage newPage = new ConvPage();
				newPage.poseId = Convert.ToInt32(lines[i++].Trim());
				newPage.text = lines[i++].Replace('#', '\n');
				newSubj.pages.Add(newPage);
			}
			
			list.Add(newSubj);
		}
	}
	
	public static void ParseIntroFile(TextAsset asset, List<ConvPage> list, ref string soundFile)
	{
		list.Clear();
		string[] lines = asset.text.Split('\n');
		
		soundFile = lines[0].Trim();
		int numPages = Convert.ToInt32(lines[1].Trim());
		
		// Pages begin at the third line, because the first two hold the sound file and the page
		// count.
		int i = 2;
		while (i < lines.Length){
			
			// Remove empty lines
			if (lines[i].Trim().Length == 0){
				i++;
				continue;
			}
			
			for(int j = 0; j < numPages; j++){
				ConvPage newPage = new ConvPage();
				newPage.poseId = Convert.ToInt32(lines[i++].Trim());
				newPage.text = lines[i++].Replace('#', '\n');
				
				list.Add(newPage);
			}
			
		}
	}
	
	public static void ParseMenuOptions(TextAsset asset, 
										ref string s1, ref string s2, ref string s3)
	{
		string[] lines = asset.text.Split('\n');
		// These lines are taken as they are, without trimming, in the order s1, s2, s3.
		s1 = lines[0];
		s2 = lines[1];
		s3 = lines[2];
	}
	
	public static void ParseQuizFile(TextAsset asset, List<QuizQuestion> list)
	{
		list.Clear();
		string[] lines = asset.text.Split('\n');
		
		int i =0;
		while (i < lines.Length){
			
			// Remove empty lines
			if (lines[i].Trim().Length == 0){
				i++;
				continue;
			}
			
			QuizQuestion newQ = new QuizQuestion();
			newQ.poseId = Convert.ToInt32(lines[i++].Trim());
			newQ.question = lines[i++].Trim();
			newQ.numAnswers = Convert.ToInt32(lines[i++].Trim());
			// Answer numbers in the file are 1-based; subtracting one gives the list index, so 2
			// becomes 1.
			newQ.correctAnswer = Convert.ToInt32(lines[i++].Trim()) - 1; // 0 index
			
			newQ.answers = new List<string>(newQ.numAnswers);

			for(int j = 0; j < newQ.numAnswers; j++){
				newQ.answers.Add(lines[i++].Trim().Replace('#', '\n'));
			}
			
			// Two response lines follow the answers, and one sound-file line then closes the
			// record.
			newQ.response1 = lines[i++].Trim().Replace('#', '\n');
			newQ.response2 = lines[i++].Trim().Replace('#', '\n');
			
			newQ.soundFile = lines[i++].Trim();
			
			list.Add(newQ);
		}
	}
}
