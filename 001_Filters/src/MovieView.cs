using UnityEngine;

/// <summary>
/// Shows a movie and plays its sound through the given audio source.
/// </summary>
public class MovieView : FramedView
{
	private MovieTexture movie;
	private AudioSource audio;
	private bool autoPlay;

	public MovieView(MovieTexture movie, AudioSource audio)
	{
		this.movie = movie;
		this.audio = audio;
	}

	public void SetMovie(MovieTexture value)
	{
		movie = value;
	}

	public void SetAutoPlay(bool value)
	{
		autoPlay = value;
	}

	/// <summary>
	/// Starts the movie if auto play is set; GUICreator calls it once every movie has loaded.
	/// </summary>
	public void AutoPlay()
	{
		if (autoPlay)
		{
			Play();
		}
	}

	public void Play()
	{
		if (movie == null)
		{
			return;
		}
		movie.Play();
		if (audio != null && movie.audioClip != null)
		{
			audio.clip = movie.audioClip;
			audio.Play();
		}
	}

	public void Stop()
	{
		if (movie == null)
		{
			return;
		}
		movie.Stop();
		if (audio != null)
		{
			audio.Stop();
		}
	}

	public override void Draw()
	{
		DrawFramed(movie);
	}
}
