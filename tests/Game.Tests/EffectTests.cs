/*
 * Tests of the per-frame effect scripts (alpha fades, self-destroying particles and sorting
 * layers), each read after a counted number of Engine frames.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Scene
{
	[Fact]
	public void E1_fades_step_their_alpha_each_frame_turn_at_the_ends_and_Lost_destroys_itself()
	{
		var particles = Add<ParticleSystem>("Blear");
		particles.gameObject.AddComponent<BlearParticle>();
		var pulse = Add<Renderer>("Pulse");
		pulse.material.color = new Color(1, 1, 1, 0);
		var change = pulse.gameObject.AddComponent<Change>();
		change.x = 0.25f;
		change.y = 0.5f;
		var lost = Add<Renderer>("Lost");
		lost.gameObject.AddComponent<Lost>();

		// Blear's alpha is 0.9 on frame 1 and falls by 0.1 to 0.1 on frame 9, reaches zero or
		// below on frame 10 and is back at 0.9 on frame 11; the pulse climbs by x to 1, falls by y
		// to 0, then climbs again.
		var blear = new float[12];
		var alphas = new float[7];
		for (int i = 0; i < 12; i++)
		{
			Engine.Frame();
			blear[i] = particles.startColor.a;
			if (i < 7) alphas[i] = pulse.material.color.a;
			// Lost is still alive through frame 9 and gone after frame 10.
			Assert.Equal(i < 9, (bool)lost);
		}
		Assert.Equal(0.9f, blear[0], 4);
		Assert.Equal(0.1f, blear[8], 4);
		Assert.True(blear[9] <= 0);
		Assert.Equal(0.9f, blear[10], 4);
		Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1, 0.5f, 0, 0.25f }, alphas);
	}

	[Fact]
	public void E2_particles_go_after_their_count_of_frames()
	{
		var timed = Add<DestroyParticle>("Splash");
		timed.counter = 5;
		var parent = Add<ParentOfParticle>("Bubbles");
		Engine.Frame(4);
		Assert.True(timed);
		Engine.Frame();
		Assert.False(timed);
		Engine.Frame(194);
		Assert.True(parent);
		Engine.Frame();
		Assert.False(parent);
	}

	[Fact]
	public void E3_sorting_scripts_put_their_renderer_on_its_layer()
	{
		var particles = Add<Renderer>("Particles");
		particles.gameObject.AddComponent<SetLayerParticle>();
		var front = Add<Renderer>("Front");
		front.gameObject.AddComponent<SortLayer>().layerName = "Layer4";
		Engine.Frame();
		Assert.Equal("Layer6", particles.sortingLayerName);
		Assert.Equal("Layer4", front.sortingLayerName);
		Assert.Equal(20, front.sortingOrder);
	}
}
