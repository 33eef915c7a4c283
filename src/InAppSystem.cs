using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// In app purchase identifier.
/// </summary>
public enum InAppPurchaseId
{
	/// <summary>
	/// Keep the order if the numeric values are stored anywhere, since adding in the middle would
	/// shift them.
	/// </summary>
	Preorder,
	UnlockFullGame
}

/// <summary>
/// Conv page.
/// </summary>
public struct ConvPage
{
	// Pose Id.
	public int poseId;
	
	// Text.
	public string text;
}

/// <summary>
/// Conv subject.
/// </summary>
public struct ConvSubject
{
	// Subject.
	public string subject;
	
	// Sound file..
	public string soundFile;
	
	// Num pages.
	public int numPages;
	
	// Pages.
	public List<ConvPage> pages;
}

/// <summary>
/// Quiz question.
/// </summary>
public struct QuizQuestion
{
	// Pose Id.
	public int poseId;
	
	// Question.
	public string question;
	
	// Num answers.
	public int numAnswers;
	
	// Correct answer.
	public int correctAnswer;
	
	// Answers.
	public List<string> answers;
	
	// Response 1
	public string response1;
	
	// Response 2
	public string response2;
	
	// Sound file.
	public string soundFile;
}
