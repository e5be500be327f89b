/* Stand-in for htdraws.dll, the trainer's native engine (sensor driver, HRV analysis, pacer,
 * Excel export, browser), and for DRAWS_TEST.dll (its GTC). The program P/Invokes it through
 * lanvavik/_Draws.cs; only the entry points the program reaches are exported.
 *
 * Beats: for the Berry BLE sensor (device 11) they come from the program (SendOnlineRRTime);
 * for every other device a simulated sensor stands in for the hardware: a person breathing with
 * the pacer, whose heart rate swings with the breath, beats in real time, plus the pulse wave
 * (raw samples) and a breathing signal. Everything the callers read is worked out from the beats:
 * heart rate, the spectrum of the heart rate over the spectrum window, the score (share of the
 * spectrum's power in the peak of the resonance band), bands, trends; and the same again offline
 * from an RR series the review screens send back.
 *
 * The driver's module licence stays in force: Open answers 100 ("licence code for this program
 * module is missing") for any code. Only OpenModuleForTest, which a test calls itself, opens it.
 *
 * The program reads values on its UI thread while beats and pacer reads come on others: one lock
 * guards all state. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <math.h>
#include <time.h>
#include <unistd.h>
#include <spawn.h>
#include <pthread.h>
#include <sys/wait.h>
#include "htdraws.h"

extern char **environ;

#define K_BINS 128          /* spectrum bins over 0..F_MAX, as the spectrum graphs draw them */
#define F_MAX 0.5           /* Hz */
#define FS 2.0              /* Hz, the heart rate is resampled at this rate for the spectrum */
#define LF_LOW 0.04         /* Hz, resonance band of the score (LowBin..HighBin) */
#define LF_HIGH 0.15
#define TOTAL_LOW 0.0033    /* Hz, band the score's total power is taken over */
#define TOTAL_HIGH 0.4
#define RAW_RATE 100        /* Hz, pulse wave samples */
#define RESP_RATE 10        /* Hz, breathing signal samples */
#define RING 8192
#define LINE_STEP 5000.0    /* ms between two lines of the offline spectrum */
#define MAX_SAMPLES 8192

static pthread_mutex_t L = PTHREAD_MUTEX_INITIALIZER;
#define LOCK pthread_mutex_lock(&L)
#define UNLOCK pthread_mutex_unlock(&L)

/* Score band limits (low | medium | high | superb) of the three difficulty levels. */
static const float BAND_LEVELS[3][3] = { { 20, 40, 60 }, { 30, 50, 70 }, { 40, 60, 80 } };

//----------------------------------------------------------------------------------------------
typedef struct { float *a; int n, cap; } fvec;
typedef struct { double *a; int n, cap; } dvec;
typedef struct { int *a; int n, cap; } ivec;

#define PUSH(v, x) do { \
	if ((v)->n == (v)->cap) { \
		(v)->cap = (v)->cap ? (v)->cap * 2 : 256; \
		(v)->a = realloc((v)->a, (v)->cap * sizeof(*(v)->a)); \
	} \
	(v)->a[(v)->n++] = (x); \
} while (0)

static double now_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec * 1000.0 + ts.tv_nsec / 1e6;
}

static double clampd(double v, double lo, double hi) { return v < lo ? lo : v > hi ? hi : v; }

//----------------------------------------------------------------------------------------------
// Settings and driver state

static struct {
	int licensed, opened, acquiring, offline, device;
	char devaddr[256];
	int window;             /* s, spectrum window (the accumulation time) */
	int level;              /* difficulty 0..2 */
	int filter;             /* heart rate artefact filter */
	int accumulate;         /* accumulated score (off through SetAccumulationOff) */
	int ramp;               /* s over which the accumulated score and its bands build up */
	int avr_sl, avr_at, avr_fb;
	int session_len;        /* s, 0 in preview */
	int no_session_over;
	double t_start, t_stop, t_open;
	int hrt_color, br_color;
} E = { 0, 0, 0, 0, 0, "", 120, 0, 0, 1, 350, 0, 0, 0, 0, 0, -1, -1, -1, 0, 0 };

/* The record the analysis works on: the live session (or preview), or one sent offline. */
static struct {
	ivec rr; dvec t; fvec hr, br, score; ivec art;
	fvec resp, hrtresp, ecg;
	/* once-a-second analysis */
	dvec s_t; fvec s_inst, s_rep, s_synch, s_peakf, s_peakp, s_rsa;
	double acc_sum, next_an; int acc_n;
	float dft[K_BINS];
	fvec lines; int nlines; float mean_spec[K_BINS];
	/* sent offline, replayed by OfflineRecalc */
	ivec sent_rr; fvec sent_br; dvec sent_tm;
	double offline_ms;
	/* score band trends (CalcBandTrends) */
	fvec bt_low, bt_med, bt_high, bt_sup;
} R;

/* The last live recording, kept when the record goes offline: replaying it (the preview of the
 * session just recorded) gives back its length and pulse wave, which the RR series does not hold. */
static struct { ivec rr; double ms; fvec ecg; } LIVE;

static void clear_record(int keep_resp)
{
	R.rr.n = R.t.n = R.hr.n = R.br.n = R.score.n = R.art.n = 0;
	if (!keep_resp)
		R.resp.n = 0;
	R.hrtresp.n = R.ecg.n = 0;
	R.s_t.n = R.s_inst.n = R.s_rep.n = R.s_synch.n = R.s_peakf.n = R.s_peakp.n = R.s_rsa.n = 0;
	R.acc_sum = 0;
	R.acc_n = 0;
	R.lines.n = 0;
	R.nlines = 0;
	memset(R.mean_spec, 0, sizeof(R.mean_spec));
	memset(R.dft, 0, sizeof(R.dft));
}

//----------------------------------------------------------------------------------------------
// Pacer: inhale, hold, exhale, hold in the proportions set, over one breath at the set rate.

static struct { float rate; int in, ex, hin, hex; double t0; int audio; } P = { 60.0f / 13, 4, 6, 1, 2, -1, 0 };

static int pacer_at(double abs_ms, float *pos)
{
	if (P.t0 < 0)
		P.t0 = abs_ms;
	double T = 60000.0 / (P.rate > 0 ? P.rate : 6);
	double w[4] = { P.in, P.hin, P.ex, P.hex };
	double sum = w[0] + w[1] + w[2] + w[3];
	if (sum <= 0 || w[0] + w[2] <= 0) {
		w[0] = w[2] = 1;
		w[1] = w[3] = 0;
		sum = 2;
	}
	double d[4];
	for (int i = 0; i < 4; i++)
		d[i] = w[i] / sum * T;
	double x = fmod(abs_ms - P.t0, T);
	if (x < 0)
		x += T;
	if (x < d[0]) {
		*pos = (float)((1 - cos(M_PI * x / d[0])) / 2);
		return 0;
	}
	x -= d[0];
	if (x < d[1]) {
		*pos = 1;
		return 1;
	}
	x -= d[1];
	if (x < d[2]) {
		*pos = (float)((1 + cos(M_PI * x / d[2])) / 2);
		return 2;
	}
	*pos = 0;
	return 3;
}

//----------------------------------------------------------------------------------------------
// Spectrum of the heart rate

static int bin_of(double f) { return (int)floor(f / (F_MAX / K_BINS) + 0.5); }

/* Power spectral density (bpm^2/Hz) of x (n samples at FS) on the K_BINS grid, after removing
 * the linear trend and applying a Hann window. */
static void psd(double *x, int n, double fmax, int bins, float *out)
{
	double st = 0, sx = 0, stt = 0, stx = 0;
	for (int i = 0; i < n; i++) {
		st += i; sx += x[i]; stt += (double)i * i; stx += i * x[i];
	}
	double den = n * stt - st * st;
	double b = den != 0 ? (n * stx - st * sx) / den : 0, a = (sx - b * st) / n;
	double ww = 0;
	for (int i = 0; i < n; i++) {
		double w = 0.5 - 0.5 * cos(2 * M_PI * i / (n - 1));
		x[i] = (x[i] - a - b * i) * w;
		ww += w * w;
	}
	for (int k = 0; k < bins; k++) {
		double coeff = 2 * cos(2 * M_PI * (k * fmax / bins) / FS), s1 = 0, s2 = 0;
		for (int i = 0; i < n; i++) {
			double s = x[i] + coeff * s1 - s2;
			s2 = s1;
			s1 = s;
		}
		double p = s1 * s1 + s2 * s2 - coeff * s1 * s2;
		out[k] = (float)(p > 0 ? 2 * p / (FS * ww) : 0);
	}
}

/* Resamples a per-beat series at FS over [t0, t0 + n / FS), holding the nearest beat's value
 * outside the beats and interpolating between them. */
static void resample(const float *v, int from, double t0, int n, double *out)
{
	int j = from;
	for (int i = 0; i < n; i++) {
		double tn = t0 + i * 1000.0 / FS;
		while (j + 1 < R.t.n && R.t.a[j + 1] <= tn)
			j++;
		if (j + 1 < R.t.n && R.t.a[j] <= tn) {
			double f = (tn - R.t.a[j]) / (R.t.a[j + 1] - R.t.a[j]);
			out[i] = v[j] + f * (v[j + 1] - v[j]);
		} else
			out[i] = v[j];
	}
}

static int first_beat_at(double t)
{
	int lo = 0, hi = R.t.n;
	while (lo < hi) {
		int m = (lo + hi) / 2;
		if (R.t.a[m] < t)
			lo = m + 1;
		else
			hi = m;
	}
	return lo;
}

/* The window's heart rate and breathing reference, resampled (used under the lock). */
static double HR_W[MAX_SAMPLES], BR_W[MAX_SAMPLES], X_W[MAX_SAMPLES];

/* Spectrum of the window that ends at t_end; 0 when the beats do not cover it. *valid is 0
 * when the signal in it is poor (many artefacts or a gap). HR_W/BR_W get the resampled series. */
static int window_spectrum(double t_end, float *spec, int *valid, int *nout)
{
	double W = E.window * 1000.0;
	int n = (int)(E.window * FS);
	if (n > MAX_SAMPLES)
		n = MAX_SAMPLES;
	if (R.t.n < 2 || n < 16 || t_end - R.t.a[0] < W)
		return 0;
	double t0 = t_end - W;
	int j = first_beat_at(t0);
	int beats = 0, arts = 0;
	double gap = 0;
	for (int i = j; i < R.t.n && R.t.a[i] <= t_end; i++) {
		beats++;
		arts += R.art.a[i];
		if (i > 0 && R.t.a[i] - R.t.a[i - 1] > gap)
			gap = R.t.a[i] - R.t.a[i - 1];
	}
	*valid = beats > 0 && arts * 5 <= beats && gap <= 3000;
	int from = j > 0 ? j - 1 : 0;
	resample(R.hr.a, from, t0, n, HR_W);
	resample(R.br.a, from, t0, n, BR_W);
	*nout = n;
	memcpy(X_W, HR_W, n * sizeof(double));
	psd(X_W, n, F_MAX, K_BINS, spec);
	return 1;
}

/* Score of a spectrum: the share (0..100) of the power from TOTAL_LOW to TOTAL_HIGH that lies in
 * the peak of the resonance band, the peak being as wide as the window resolves. */
static float spectrum_score(const float *spec, float *peakf, float *peakp, float *rsa)
{
	double df = F_MAX / K_BINS, hw = fmax(0.015, 1.0 / (E.window > 0 ? E.window : 1));
	int lb = bin_of(LF_LOW), hb = bin_of(LF_HIGH), kp = lb;
	for (int k = lb; k <= hb; k++)
		if (spec[k] > spec[kp])
			kp = k;
	double peak = 0, total = 0, lf = 0;
	for (int k = bin_of(TOTAL_LOW); k <= bin_of(TOTAL_HIGH) && k < K_BINS; k++) {
		total += spec[k];
		if (fabs((k - kp) * df) <= hw + 1e-9)
			peak += spec[k];
		if (k >= lb && k <= hb)
			lf += spec[k];
	}
	*peakf = (float)(kp * df);
	*peakp = (float)(peak * df);
	*rsa = (float)(2 * sqrt(2 * lf * df));
	return total > 0 ? (float)(100 * peak / total) : 0;
}

/* How closely the heart rate follows the breathing (the pacer): the best correlation of the two
 * over lags of up to 5 s, as 0..100. */
static float synchrony(const double *hr, const double *br, int n)
{
	double mh = 0, mb = 0;
	for (int i = 0; i < n; i++) {
		mh += hr[i];
		mb += br[i];
	}
	mh /= n;
	mb /= n;
	double best = 0;
	for (int lag = 0; lag <= (int)(5 * FS) && lag < n / 2; lag++) {
		double sxy = 0, sxx = 0, syy = 0;
		for (int i = lag; i < n; i++) {
			double x = hr[i] - mh, y = br[i - lag] - mb;
			sxy += x * y;
			sxx += x * x;
			syy += y * y;
		}
		if (sxx > 0 && syy > 0 && sxy / sqrt(sxx * syy) > best)
			best = sxy / sqrt(sxx * syy);
	}
	return (float)(100 * best);
}

//----------------------------------------------------------------------------------------------
// Score, bands

/* The level's limits, the same that the score is judged by (GetBandLevel). */
static int band_of(float score)
{
	int lev = E.level < 0 ? 0 : E.level > 2 ? 2 : E.level;
	int b = 0;
	while (b < 3 && score >= BAND_LEVELS[lev][b])
		b++;
	return b;
}

/* The analysis done for each second of the record, at the first beat after it. */
static void analyze_second(double t_end)
{
	float spec[K_BINS];
	int valid = 0, n = 0;
	float inst = -1, synch = -1, peakf = 0, peakp = 0, rsa = 0, rep = -1;
	if (window_spectrum(t_end, spec, &valid, &n) && valid) {
		inst = spectrum_score(spec, &peakf, &peakp, &rsa);
		synch = synchrony(HR_W, BR_W, n);
	}
	if (inst >= 0) {
		R.acc_sum += inst;
		R.acc_n++;
		/* The accumulated score builds up over the first ramp seconds, then is the mean. */
		rep = E.accumulate ? (float)(R.acc_sum / (R.acc_n > E.ramp ? R.acc_n : (E.ramp > 0 ? E.ramp : 1))) : inst;
	}
	PUSH(&R.s_t, t_end);
	PUSH(&R.s_inst, inst);
	PUSH(&R.s_rep, rep);
	PUSH(&R.s_synch, synch);
	PUSH(&R.s_peakf, peakf);
	PUSH(&R.s_peakp, peakp);
	PUSH(&R.s_rsa, rsa);
}

static void add_beat(int rr, double t, float br)
{
	int valid = rr >= 250 && rr <= 2500;
	float hr;
	if (valid)
		hr = 60000.0f / rr;
	else
		hr = R.hr.n ? R.hr.a[R.hr.n - 1] : 60000.0f / (float)clampd(rr, 250, 2500);
	int art = !valid;
	if (valid && E.filter && R.hr.n >= 3) {
		/* Artefact filter: a beat more than 25% off the median of the last good ones is
		 * replaced by that median. */
		float m[5];
		int c = 0;
		for (int i = R.hr.n - 1; i >= 0 && c < 5; i--)
			if (!R.art.a[i])
				m[c++] = R.hr.a[i];
		for (int i = 1; i < c; i++)
			for (int k = i; k > 0 && m[k] < m[k - 1]; k--) {
				float x = m[k]; m[k] = m[k - 1]; m[k - 1] = x;
			}
		if (c > 0 && fabsf(hr - m[c / 2]) > 0.25f * m[c / 2]) {
			hr = m[c / 2];
			art = 1;
		}
	}
	PUSH(&R.rr, rr);
	PUSH(&R.t, t);
	PUSH(&R.br, br);
	PUSH(&R.hr, hr);
	PUSH(&R.art, art);
	if (R.s_t.n == 0)
		R.next_an = t;
	for (; R.next_an <= t; R.next_an += 1000)
		analyze_second(R.next_an);
	PUSH(&R.score, R.s_rep.a[R.s_rep.n - 1]);
}

//----------------------------------------------------------------------------------------------
// Simulated sensor

static struct {
	int running;
	double prev_beat, next_beat, next_raw, next_resp; /* ms of the session clock */
	double hr0, amp, drift;
	uint64_t seed;
	float ring[RING];
	int64_t raw_total, raw_read;
} S;

static double rnd(void)
{
	S.seed ^= S.seed << 13;
	S.seed ^= S.seed >> 7;
	S.seed ^= S.seed << 17;
	return (S.seed >> 11) * (1.0 / 9007199254740992.0);
}

static double gauss(void)
{
	double u = rnd(), v = rnd();
	return sqrt(-2 * log(u > 1e-12 ? u : 1e-12)) * cos(2 * M_PI * v);
}

/* The heart rate of the simulated person: a resting rate, a swing that follows the breath
 * (breathing with the pacer) about a second late, and a slow drift. */
static double sim_hr(double t)
{
	float pos;
	pacer_at(E.t_start + t - 1200, &pos);
	return S.hr0 + S.amp * (2 * pos - 1) + S.drift;
}

static void sim_start(void)
{
	S.running = 1;
	S.seed = (uint64_t)(now_ms() * 1000) | 1;
	S.hr0 = 62 + 10 * rnd();
	S.amp = 4 + 4 * rnd();
	S.drift = 0;
	double rr = 60000.0 / sim_hr(0);
	S.prev_beat = -rr * rnd();
	S.next_beat = S.prev_beat + floor(rr + 0.5);
	S.next_raw = 0;
	S.next_resp = 0;
	S.raw_total = S.raw_read = 0;
}

static float pulse_wave(double t)
{
	double span = S.next_beat - S.prev_beat;
	double ph = span > 0 ? (t - S.prev_beat) / span : 0;
	float pos;
	pacer_at(E.t_start + t, &pos);
	return (float)(1000 * (exp(-pow((ph - 0.15) / 0.06, 2)) + 0.35 * exp(-pow((ph - 0.45) / 0.1, 2))
		+ 0.1 * pos + 0.01 * gauss()));
}

/* Brings the simulated sensor up to now: beats, pulse wave and breathing samples in time order. */
static void sim_advance(void)
{
	if (!E.acquiring || E.device == 11 || !S.running)
		return;
	double now = now_ms() - E.t_start;
	for (;;) {
		double tb = S.next_beat, ts = S.next_raw, tr = S.next_resp;
		double tmin = fmin(tb, fmin(ts, tr));
		if (tmin > now)
			break;
		if (tb == tmin) {
			float pos;
			pacer_at(E.t_start + tb, &pos);
			add_beat((int)(tb - S.prev_beat), tb, pos);
			S.prev_beat = tb;
			double rr = 60000.0 / (sim_hr(tb) + 1.2 * gauss());
			S.drift += -S.drift * rr / 15000 + 3.0 * sqrt(rr / 15000) * gauss();
			S.next_beat = tb + floor(clampd(rr, 300, 2000) + 0.5);
		} else if (ts == tmin) {
			float v = pulse_wave(ts);
			S.ring[S.raw_total % RING] = v;
			S.raw_total++;
			PUSH(&R.ecg, v);
			S.next_raw += 1000.0 / RAW_RATE;
		} else {
			float pos;
			pacer_at(E.t_start + tr - 300, &pos);
			PUSH(&R.resp, (float)(100 * pos + gauss()));
			PUSH(&R.hrtresp, R.hr.n ? R.hr.a[R.hr.n - 1] : (float)sim_hr(tr));
			S.next_resp += 1000.0 / RESP_RATE;
		}
	}
}

/* Starts the preview or a session: an empty record on a new clock. The simulated person goes on
 * beating across it. */
static void start_record(int len)
{
	double now = now_ms();
	if (S.running && E.acquiring) {
		sim_advance();
		double d = now - E.t_start;
		S.prev_beat -= d;
		S.next_beat -= d;
		S.next_raw -= d;
		S.next_resp -= d;
	} else if (E.device != 11)
		sim_start();
	clear_record(0);
	LIVE.rr.n = LIVE.ecg.n = 0;
	E.t_start = E.t_stop = now;
	E.acquiring = E.opened;
	E.offline = 0;
	E.session_len = len;
}

static double session_ms(void)
{
	if (E.offline)
		return R.offline_ms;
	if (E.t_start < 0)
		return 0;
	return (E.acquiring ? now_ms() : E.t_stop) - E.t_start;
}

//----------------------------------------------------------------------------------------------
// Session statistics

static int valid_inst(float *out)
{
	int n = 0;
	for (int i = 0; i < R.s_inst.n; i++)
		if (R.s_inst.a[i] >= 0)
			out[n++] = R.s_inst.a[i];
	return n;
}

static int cmpf(const void *a, const void *b)
{
	float x = *(const float *)a, y = *(const float *)b;
	return x < y ? -1 : x > y;
}

static float median_peakf(void)
{
	float *v = malloc((R.s_peakf.n + 1) * sizeof(float));
	int n = 0;
	for (int i = 0; i < R.s_peakf.n; i++)
		if (R.s_inst.a[i] >= 0)
			v[n++] = R.s_peakf.a[i];
	qsort(v, n, sizeof(float), cmpf);
	float m = n ? v[n / 2] : 0;
	free(v);
	return m;
}

static float session_score(void)
{
	if (R.acc_n == 0)
		return 0;
	int div = E.accumulate && R.acc_n < E.ramp ? E.ramp : R.acc_n;
	return (float)(R.acc_sum / div);
}

static float mean_of(const fvec *v, int only_valid)
{
	double s = 0;
	int n = 0;
	for (int i = 0; i < v->n; i++)
		if (!only_valid || R.s_inst.a[i] >= 0) {
			s += v->a[i];
			n++;
		}
	return n ? (float)(s / n) : 0;
}

/* Dominant frequency (Hz) of a series sampled at rate over [lo, hi], on a fine grid. */
static float dominant(const float *v, int n, double rate, double lo, double hi)
{
	int m = (int)(n * FS / rate);
	if (m < 16)
		return 0;
	if (m > 65536)
		m = 65536;
	double *x = malloc(m * sizeof(double));
	for (int i = 0; i < m; i++) {
		double p = i * rate / FS;
		int k = (int)p;
		x[i] = k + 1 < n ? v[k] + (p - k) * (v[k + 1] - v[k]) : v[n - 1];
	}
	int bins = 400;
	float *sp = malloc(bins * sizeof(float));
	psd(x, m, 0.5, bins, sp);
	int best = -1;
	for (int k = 0; k < bins; k++) {
		double f = k * 0.5 / bins;
		if (f >= lo && f <= hi && (best < 0 || sp[k] > sp[best]))
			best = k;
	}
	float f = best >= 0 && sp[best] > 0 ? (float)(best * 0.5 / bins) : 0;
	free(x);
	free(sp);
	return f;
}

/* The pacer the session was done with, from the breathing reference kept per beat. */
static float session_pacer_rate(void)
{
	if (R.t.n > 16 && R.t.a[R.t.n - 1] > R.t.a[0]) {
		int n = (int)((R.t.a[R.t.n - 1] - R.t.a[0]) / 1000.0 * FS);
		double *x = malloc((n + 1) * sizeof(double));
		resample(R.br.a, 0, R.t.a[0], n, x);
		float *f = malloc((n + 1) * sizeof(float));
		double var = 0, m = 0;
		for (int i = 0; i < n; i++)
			m += x[i];
		m /= n > 0 ? n : 1;
		for (int i = 0; i < n; i++) {
			f[i] = (float)x[i];
			var += (x[i] - m) * (x[i] - m);
		}
		float fr = var > 0 ? dominant(f, n, FS, 1 / 60.0, 0.25) : 0;
		free(x);
		free(f);
		if (fr > 0)
			return fr * 60;
	}
	return P.rate;
}

static float breath_rate(void)
{
	double T = session_ms() / 1000.0;
	if (R.resp.n >= 100 && T > 0) {
		float f = dominant(R.resp.a, R.resp.n, R.resp.n / T, 1 / 60.0, 0.5);
		if (f > 0)
			return f * 60;
	}
	return median_peakf() * 60;
}

//----------------------------------------------------------------------------------------------
// Driver

/* Opens the module for a test (open 1), or shuts it again as shipped (0): the only way the
 * licence check below passes. Nothing in the program calls it; there is no key, setting, file or
 * date that does the same. */
EXPORT void OpenModuleForTest(int open)
{
	LOCK;
	E.licensed = open != 0;
	UNLOCK;
}

/* 1 when the sensor is open. The module licence is missing (ErrorCode 100) unless a test opened
 * it; Code, the program's registration code, opens nothing. */
EXPORT int Open(int *Code, int *ErrorCode)
{
	(void)Code;
	LOCK;
	if (!E.licensed) {
		*ErrorCode = 100;
		UNLOCK;
		return 0;
	}
	if (!E.opened) {
		E.opened = 1;
		E.t_open = now_ms();
		S.running = 0;
	}
	*ErrorCode = 0;
	UNLOCK;
	return 1;
}

EXPORT int ResumeDriver(void)
{
	LOCK;
	int r = E.opened;
	UNLOCK;
	return r;
}

static void stop(void)
{
	LOCK;
	sim_advance();
	if (E.acquiring)
		E.t_stop = now_ms();
	E.acquiring = 0;
	E.opened = 0;
	S.running = 0;
	UNLOCK;
}

EXPORT int Close(void) { stop(); return 1; }
EXPORT void Disconnect(void) { stop(); }

EXPORT void InitDevice(short Dev)
{
	LOCK;
	E.device = Dev;
	UNLOCK;
}

EXPORT void SetDevAddr(const char *str)
{
	LOCK;
	snprintf(E.devaddr, sizeof(E.devaddr), "%s", str ? str : "");
	UNLOCK;
}

EXPORT void StartPreview(void)
{
	LOCK;
	start_record(0);
	UNLOCK;
}

EXPORT void StartSession(int Lng)
{
	LOCK;
	start_record(Lng);
	UNLOCK;
}

/* Ends the recording: the record stays for saving and review, no more beats go into it. */
EXPORT int InitPreview(void)
{
	LOCK;
	sim_advance();
	if (E.acquiring)
		E.t_stop = now_ms();
	E.acquiring = 0;
	UNLOCK;
	return 1;
}

EXPORT void SetAccumulationOff(void)
{
	LOCK;
	E.accumulate = 0;
	UNLOCK;
}

/* A beat of the Berry BLE sensor: RR interval and time (ms since the preview/session start). */
EXPORT void SendOnlineRRTime(int rr, int time)
{
	LOCK;
	if (E.acquiring && !E.offline) {
		float pos;
		pacer_at(E.t_start + time, &pos);
		add_beat(rr, time, pos);
	}
	UNLOCK;
}

EXPORT unsigned GTC(void)
{
	return (unsigned)(uint64_t)now_ms();
}

EXPORT int GetBatteryRate(void)
{
	LOCK;
	int r = E.opened ? (int)clampd(100 - (now_ms() - E.t_open) / 360000.0, 0, 100) : 0;
	UNLOCK;
	return r;
}

EXPORT int GetSampleRate(void) { return RAW_RATE; }

/* New pulse wave samples since the last call; Start is where they begin for GetRaw. */
EXPORT int GetDrvData(int *Start)
{
	LOCK;
	sim_advance();
	int64_t n = S.raw_total - S.raw_read;
	if (n > RING) {
		S.raw_read = S.raw_total - RING;
		n = RING;
	}
	*Start = (int)(S.raw_read % RING);
	S.raw_read = S.raw_total;
	UNLOCK;
	return (int)n;
}

EXPORT int GetRaw(int Ind, int Start, float *Val)
{
	if (Ind < 0 || Ind >= RING || Start < 0)
		return 0;
	LOCK;
	*Val = S.ring[(Start + Ind) % RING];
	UNLOCK;
	return 1;
}

//----------------------------------------------------------------------------------------------
// Live values (of the record: the session, or what was sent offline)

/* The heart rate sampled at FS from the start, up to the last beat: sample Index's heart rate
 * (bpm), its time (s) and the score then (-1 before there is one). */
EXPORT int GetRRData(int Index, float *Val, float *Time, float *Score)
{
	LOCK;
	sim_advance();
	double tn = Index * 1000.0 / FS, v;
	int r = Index >= 0 && R.t.n > 0 && tn <= R.t.a[R.t.n - 1];
	if (r) {
		int j = first_beat_at(tn);
		resample(R.hr.a, j > 0 ? j - 1 : 0, tn, 1, &v);
		*Val = (float)v;
		*Time = (float)(tn / 1000.0);
		if (R.t.a[j] > tn)
			j--;
		*Score = j >= 0 ? R.score.a[j] : -1;
	}
	UNLOCK;
	return r;
}

#define GETTER(type, name, expr) EXPORT type name(void) { LOCK; sim_advance(); type r = (expr); UNLOCK; return r; }

GETTER(float, MeanHRT, mean_of(&R.hr, 0))
GETTER(float, GetMHRT, mean_of(&R.hr, 0))
GETTER(float, Score, session_score())
GETTER(int, SessionTime, (int)(session_ms() / 1000))
GETTER(int, GetSessionTime, (int)(session_ms() / 1000))
GETTER(int, GetSpectrWindow, E.window)
GETTER(int, GetHRTSize, R.rr.n)
GETTER(int, GetTickSize, R.t.n)
GETTER(int, GetBRSize, R.br.n)
GETTER(int, GetRespSize, R.resp.n)
GETTER(int, GetECGSize, R.ecg.n)
GETTER(float, GetComodulation, mean_of(&R.s_synch, 1))
GETTER(float, GetRegPower, mean_of(&R.s_peakp, 1))
GETTER(float, GetBreathRate, breath_rate())
GETTER(float, GetPacerRate, session_pacer_rate())

EXPORT int LowBin(void) { return bin_of(LF_LOW); }
EXPORT int HighBin(void) { return bin_of(LF_HIGH); }

/* Best one-minute mean of the score. */
EXPORT float Capability(void)
{
	LOCK;
	sim_advance();
	float *v = malloc((R.s_inst.n + 1) * sizeof(float));
	int n = valid_inst(v), w = n < 60 ? n : 60;
	double s = 0, best = 0;
	for (int i = 0; i < n; i++) {
		s += v[i];
		if (i >= w)
			s -= v[i - w];
		if (i >= w - 1 && s / w > best)
			best = s / w;
	}
	free(v);
	UNLOCK;
	return (float)best;
}

/* The score held for three quarters of the session (its lower quartile). */
EXPORT float Sustainability(void)
{
	LOCK;
	sim_advance();
	float *v = malloc((R.s_inst.n + 1) * sizeof(float));
	int n = valid_inst(v);
	qsort(v, n, sizeof(float), cmpf);
	float r = n ? v[n / 4] : 0;
	free(v);
	UNLOCK;
	return r;
}

/* Synchrony of the heart rate with the breathing over the last half minute. */
EXPORT float SynchScore(void)
{
	LOCK;
	sim_advance();
	double s = 0;
	int n = 0;
	for (int i = R.s_synch.n - 1; i >= 0 && n < 30; i--)
		if (R.s_synch.a[i] >= 0) {
			s += R.s_synch.a[i];
			n++;
		}
	UNLOCK;
	return n ? (float)(s / n) : 0;
}

/* Share (%) of the scored time spent in the high and superb bands of the level. */
EXPORT float GetAchScore(void)
{
	LOCK;
	int n = 0, hi = 0;
	int lev = E.level < 0 ? 0 : E.level > 2 ? 2 : E.level;
	for (int i = 0; i < R.s_inst.n; i++)
		if (R.s_inst.a[i] >= 0) {
			n++;
			hi += R.s_inst.a[i] >= BAND_LEVELS[lev][1];
		}
	UNLOCK;
	return n ? 100.0f * hi / n : 0;
}

/* Share (%) of the scored time whose spectrum peak lies at the session's usual frequency. */
EXPORT float GetConsistency(void)
{
	LOCK;
	float m = median_peakf();
	double hw = fmax(0.015, 1.0 / (E.window > 0 ? E.window : 1));
	int n = 0, c = 0;
	for (int i = 0; i < R.s_inst.n; i++)
		if (R.s_inst.a[i] >= 0) {
			n++;
			c += fabs(R.s_peakf.a[i] - m) <= hw + 1e-6;
		}
	UNLOCK;
	return n ? 100.0f * c / n : 0;
}

/* Seconds left before the spectrum window is full and the score starts. */
EXPORT int StartCalculationTime(void)
{
	LOCK;
	sim_advance();
	double span = R.t.n ? R.t.a[R.t.n - 1] - R.t.a[0] : 0;
	int r = (int)ceil(E.window - span / 1000.0);
	UNLOCK;
	return r > 0 ? r : 0;
}

/* Share (%) of the scored time in the low, medium, high and superb bands. */
EXPORT void GetTimes(float *Low, float *Medium, float *High, float *Super)
{
	LOCK;
	sim_advance();
	int c[4] = { 0, 0, 0, 0 }, n = 0;
	for (int i = 0; i < R.s_rep.n; i++)
		if (R.s_rep.a[i] >= 0) {
			c[band_of(R.s_rep.a[i])]++;
			n++;
		}
	*Low = n ? 100.0f * c[0] / n : 0;
	*Medium = n ? 100.0f * c[1] / n : 0;
	*High = n ? 100.0f * c[2] / n : 0;
	*Super = n ? 100.0f * c[3] / n : 0;
	UNLOCK;
}

/* Band (0 low .. 3 superb) of the current score. */
EXPORT int GetBand(void)
{
	LOCK;
	sim_advance();
	int b = 0;
	if (R.s_rep.n && R.s_rep.a[R.s_rep.n - 1] >= 0)
		b = band_of(R.s_rep.a[R.s_rep.n - 1]);
	UNLOCK;
	return b;
}

EXPORT void GetBandLevel(int Level, float *Low, float *Medium, float *High)
{
	int lev = Level < 0 ? 0 : Level > 2 ? 2 : Level;
	*Low = BAND_LEVELS[lev][0];
	*Medium = BAND_LEVELS[lev][1];
	*High = BAND_LEVELS[lev][2];
}

/* Session values of the history: mean heart rate, RSA (the breath's swing of the heart rate,
 * bpm) and breathing rate (per minute). */
EXPORT void GetValues(float *HRT, float *RSA, float *BPR)
{
	LOCK;
	*HRT = mean_of(&R.hr, 0);
	*RSA = mean_of(&R.s_rsa, 1);
	*BPR = breath_rate();
	UNLOCK;
}

/* Feedback scores: the score averaged over the last Interval seconds (0: the current one). */
static float fb_score(const int *set)
{
	LOCK;
	sim_advance();
	int interval = *set;
	double s = 0;
	int n = 0;
	double from = R.s_t.n ? R.s_t.a[R.s_t.n - 1] - interval * 1000.0 : 0;
	for (int i = R.s_t.n - 1; i >= 0 && (n == 0 || R.s_t.a[i] > from); i--)
		if (R.s_inst.a[i] >= 0) {
			s += R.s_inst.a[i];
			n++;
			if (interval <= 0)
				break;
		}
	UNLOCK;
	return n ? (float)(s / n) : 0;
}

EXPORT void SetAvrIntervalSL(int Interval) { LOCK; E.avr_sl = Interval; UNLOCK; }
EXPORT void SetAvrIntervalAT(int Interval) { LOCK; E.avr_at = Interval; UNLOCK; }
EXPORT void SetAvrIntervalFB(int Interval) { LOCK; E.avr_fb = Interval; UNLOCK; }
EXPORT float GetFBScoreSL(void) { return fb_score(&E.avr_sl); }
EXPORT float GetFBScoreAT(void) { return fb_score(&E.avr_at); }
EXPORT float GetFBScoreFB(void) { return fb_score(&E.avr_fb); }

/* Progress of the session (part of its set length); 1 when it is over. */
EXPORT int SessionPart(float *Par)
{
	LOCK;
	double p = E.session_len > 0 && !E.offline ? session_ms() / 1000.0 / E.session_len : 0;
	if (E.no_session_over && p >= 1)
		p = 0.999;
	*Par = (float)p;
	UNLOCK;
	return p >= 1;
}

EXPORT void DisableSessionOver(void) { LOCK; E.no_session_over = 1; UNLOCK; }

/* Spectrum of the heart rate over the last window; its size is 0 until the window is full. */
EXPORT int GetDFTSize(void)
{
	LOCK;
	sim_advance();
	int valid, n, r = R.t.n > 0;
	if (r)
		r = window_spectrum(R.t.a[R.t.n - 1], R.dft, &valid, &n);
	UNLOCK;
	return r ? K_BINS : 0;
}

EXPORT float GetDFT(int Ind)
{
	LOCK;
	float r = Ind >= 0 && Ind < K_BINS ? R.dft[Ind] : 0;
	UNLOCK;
	return r;
}

EXPORT void SetSpectrWindow(int Sec) { LOCK; if (Sec > 0) E.window = Sec; UNLOCK; }
EXPORT void SetLevel(int Lev) { LOCK; E.level = Lev; UNLOCK; }
EXPORT void SetHRTFiltr(int Filter) { LOCK; E.filter = Filter; UNLOCK; }
EXPORT void SetHrtColor(unsigned char r, unsigned char g, unsigned char b) { LOCK; E.hrt_color = r | g << 8 | b << 16; UNLOCK; }
EXPORT void SetBrColor(unsigned char r, unsigned char g, unsigned char b) { LOCK; E.br_color = r | g << 8 | b << 16; UNLOCK; }

/* Clears the score trend of the record. */
EXPORT int ResetTrends(void)
{
	LOCK;
	R.s_t.n = R.s_inst.n = R.s_rep.n = R.s_synch.n = R.s_peakf.n = R.s_peakp.n = R.s_rsa.n = 0;
	R.acc_sum = 0;
	R.acc_n = 0;
	for (int i = 0; i < R.score.n; i++)
		R.score.a[i] = -1;
	UNLOCK;
	return 1;
}

//----------------------------------------------------------------------------------------------
// Saved buffers

EXPORT int GetHRT(int Ind, int Start)
{
	LOCK;
	int i = Start + Ind, r = i >= 0 && i < R.rr.n ? R.rr.a[i] : 0;
	UNLOCK;
	return r;
}

EXPORT uint64_t GetTick(int Ind)
{
	LOCK;
	uint64_t r = Ind >= 0 && Ind < R.t.n ? (uint64_t)R.t.a[Ind] : 0;
	UNLOCK;
	return r;
}

EXPORT float GetBR(int Ind)
{
	LOCK;
	float r = Ind >= 0 && Ind < R.br.n ? R.br.a[Ind] : 0;
	UNLOCK;
	return r;
}

EXPORT float GetECG(int Ind)
{
	LOCK;
	float r = Ind >= 0 && Ind < R.ecg.n ? R.ecg.a[Ind] : 0;
	UNLOCK;
	return r;
}

EXPORT int GetRespData(int Ind, float *Val)
{
	LOCK;
	sim_advance();
	int r = Ind >= 0 && Ind < R.resp.n;
	if (r)
		*Val = R.resp.a[Ind];
	UNLOCK;
	return r;
}

EXPORT int GetHrtRespData(int Ind, float *Val)
{
	LOCK;
	sim_advance();
	int r = Ind >= 0 && Ind < R.hrtresp.n;
	if (r)
		*Val = R.hrtresp.a[Ind];
	UNLOCK;
	return r;
}

//----------------------------------------------------------------------------------------------
// Offline analysis of a saved session

EXPORT int InitOffline(void)
{
	LOCK;
	sim_advance();
	if (E.acquiring)
		E.t_stop = now_ms();
	E.acquiring = 0;
	if (!E.offline && E.t_start >= 0) {
		LIVE.rr.n = 0;
		for (int i = 0; i < R.rr.n; i++)
			PUSH(&LIVE.rr, R.rr.a[i]);
		LIVE.ms = session_ms();
		fvec ecg = LIVE.ecg;
		LIVE.ecg = R.ecg;
		R.ecg = ecg;
	}
	E.offline = 1;
	clear_record(0);
	R.offline_ms = 0;
	R.sent_rr.n = R.sent_br.n = R.sent_tm.n = 0;
	UNLOCK;
	return 1;
}

EXPORT void SendRR(int V) { LOCK; PUSH(&R.sent_rr, V); UNLOCK; }
EXPORT void SendBR(float V) { LOCK; PUSH(&R.sent_br, V); UNLOCK; }
EXPORT void SendTm(int V) { LOCK; PUSH(&R.sent_tm, (double)V); UNLOCK; }
EXPORT void SendResp(float V) { LOCK; PUSH(&R.resp, V); UNLOCK; }

/* Works out the record from what was sent: the beats' times from the ticks (else from the RR
 * sum), then the same analysis as live, and the spectrum lines of the whole session. The session
 * lasts until its last beat, or as recorded when it is the last live recording. */
EXPORT void OfflineRecalc(int Window, int PartType)
{
	LOCK;
	if (Window > 0)
		E.window = Window;
	E.level = PartType;
	int n = R.sent_rr.n;
	int ticks = R.sent_tm.n == n;
	for (int i = 1; ticks && i < n; i++)
		if (R.sent_tm.a[i] < R.sent_tm.a[i - 1])
			ticks = 0;
	clear_record(1);
	double t = 0;
	for (int i = 0; i < n; i++) {
		t = ticks ? R.sent_tm.a[i] : t + R.sent_rr.a[i];
		add_beat(R.sent_rr.a[i], t, R.sent_br.n == n ? R.sent_br.a[i] : 0);
	}
	int same = n > 0 && n == LIVE.rr.n && memcmp(R.sent_rr.a, LIVE.rr.a, n * sizeof(int)) == 0;
	R.offline_ms = same ? LIVE.ms : n ? R.t.a[n - 1] : 0;
	for (int i = 0; same && i < LIVE.ecg.n; i++)
		PUSH(&R.ecg, LIVE.ecg.a[i]);
	double T = session_ms();
	for (int i = 0; i < R.resp.n; i++) {
		double tr = R.resp.n > 1 ? T * i / (R.resp.n - 1) : 0;
		int j = first_beat_at(tr);
		PUSH(&R.hrtresp, R.hr.n ? R.hr.a[j < R.hr.n ? j : R.hr.n - 1] : 0);
	}
	if (n > 0) {
		float spec[K_BINS];
		int valid, m;
		for (double te = R.t.a[0] + E.window * 1000.0; te <= R.t.a[n - 1]; te += LINE_STEP)
			if (window_spectrum(te, spec, &valid, &m)) {
				for (int k = 0; k < K_BINS; k++) {
					PUSH(&R.lines, spec[k]);
					R.mean_spec[k] += spec[k];
				}
				R.nlines++;
			}
		for (int k = 0; R.nlines && k < K_BINS; k++)
			R.mean_spec[k] /= R.nlines;
	}
	UNLOCK;
}

EXPORT int GetSpectr3DLng(void)
{
	LOCK;
	int r = R.nlines;
	UNLOCK;
	return r;
}

EXPORT int GetSpectr3DPts(int Line)
{
	LOCK;
	int r = R.nlines > 0 && Line >= -1 && Line < R.nlines ? K_BINS : 0;
	UNLOCK;
	return r;
}

/* A line of the session's spectrum (one per LINE_STEP); line -1 is their mean. */
EXPORT float GetSpectr3D(int Line, int Ind)
{
	LOCK;
	float r = 0;
	if (Ind >= 0 && Ind < K_BINS) {
		if (Line == -1)
			r = R.mean_spec[Ind];
		else if (Line >= 0 && Line < R.nlines)
			r = R.lines.a[Line * K_BINS + Ind];
	}
	UNLOCK;
	return r;
}

/* Score band limits over the session, one point per Interval ms: none during the baseline, then
 * (with the accumulated score) rising to the level's limits over Time seconds. */
EXPORT void CalcBandTrends(int wBaseline, int Time, int Interval, int Level)
{
	LOCK;
	if (Time > 0)
		E.ramp = Time;
	R.bt_low.n = R.bt_med.n = R.bt_high.n = R.bt_sup.n = 0;
	int lev = Level < 0 ? 0 : Level > 2 ? 2 : Level;
	if (Interval > 0) {
		int pts = (int)((wBaseline + (double)E.ramp) * 1000 / Interval) + 1;
		for (int i = 0; i < pts && i < 1000000; i++) {
			double t = i * Interval / 1000.0;
			if (t < wBaseline) {
				PUSH(&R.bt_low, -1);
				PUSH(&R.bt_med, -1);
				PUSH(&R.bt_high, -1);
				PUSH(&R.bt_sup, -1);
				continue;
			}
			float r = E.accumulate ? (float)clampd((t - wBaseline) / E.ramp, 0, 1) : 1;
			PUSH(&R.bt_low, BAND_LEVELS[lev][0] * r);
			PUSH(&R.bt_med, BAND_LEVELS[lev][1] * r);
			PUSH(&R.bt_high, BAND_LEVELS[lev][2] * r);
			PUSH(&R.bt_sup, 100);
		}
	}
	UNLOCK;
}

static int band_point(const fvec *v, int Ind, int Start, float *Val)
{
	LOCK;
	int i = Start + Ind, r = i >= 0 && i < v->n;
	if (r)
		*Val = v->a[i];
	UNLOCK;
	return r;
}

EXPORT int GetSuperb(int Ind, int Start, float *Val) { return band_point(&R.bt_sup, Ind, Start, Val); }
EXPORT int GetHigh(int Ind, int Start, float *Val) { return band_point(&R.bt_high, Ind, Start, Val); }
EXPORT int GetMed(int Ind, int Start, float *Val) { return band_point(&R.bt_med, Ind, Start, Val); }
EXPORT int GetLow(int Ind, int Start, float *Val) { return band_point(&R.bt_low, Ind, Start, Val); }

/* Resting heart rate norms (bpm) for the client's age. */
EXPORT void GetHRTNorms(int Age, int Gender, int TrialLength, float *Lo, float *Hi)
{
	(void)Gender;
	(void)TrialLength;
	static const struct { int age; float lo, hi; } N[] = {
		{ 1, 100, 160 }, { 3, 90, 150 }, { 6, 80, 140 }, { 12, 70, 120 }, { 18, 60, 100 }, { 1000, 60, 100 } };
	int i = 0;
	while (Age >= N[i].age && N[i].age < 1000)
		i++;
	*Lo = N[i].lo;
	*Hi = N[i].hi;
}

//----------------------------------------------------------------------------------------------
// Pacer

EXPORT int ResetPacer(float BrFreq, int nInhale, int nExhale, int nHoldInhale, int nHoldExhale)
{
	LOCK;
	P.rate = BrFreq;
	P.in = nInhale;
	P.ex = nExhale;
	P.hin = nHoldInhale;
	P.hex = nHoldExhale;
	P.t0 = now_ms();
	UNLOCK;
	return 1;
}

/* Phase (0 inhale, 1 hold, 2 exhale, 3 hold) and position (0..1) of the pacer now. */
EXPORT int Pacer(float *Par, int DTC)
{
	(void)DTC;
	LOCK;
	int r = pacer_at(now_ms(), Par);
	UNLOCK;
	return r;
}

EXPORT void SetPacerAudio(int Fl) { LOCK; P.audio = Fl; UNLOCK; }

//----------------------------------------------------------------------------------------------
// Sound: MIDI notes and the media player. There is no device: the calls keep their state and
// nothing is played.

static struct { int device, instr[16], notes[16]; char file[1024]; int volume, repeat, playing; } A;

EXPORT void SetMIDIDevice(int Ind) { LOCK; A.device = Ind; UNLOCK; }
EXPORT void SetInstrument(int Chan, int Instr) { LOCK; A.instr[Chan & 15] = Instr; UNLOCK; }
EXPORT void NoteOn(int Channel, int Note, int Vel) { LOCK; A.notes[Channel & 15] = Vel > 0 ? Note : -1; UNLOCK; }
EXPORT int CheckWMP(void) { return 1; }

EXPORT void LoadWMPFile(const char *Nm, int Volume, int Rep)
{
	LOCK;
	snprintf(A.file, sizeof(A.file), "%s", Nm ? Nm : "");
	A.volume = Volume;
	A.repeat = Rep;
	A.playing = 0;
	UNLOCK;
}

EXPORT void PlayWMPFile(int Volume) { LOCK; A.volume = Volume; A.playing = A.file[0] != 0; UNLOCK; }
EXPORT void StopWMPFile(int Continue) { LOCK; A.playing = 0; if (!Continue) A.file[0] = 0; UNLOCK; }
EXPORT void SetVolumeWMP(int Vol) { LOCK; A.volume = Vol; UNLOCK; }
/* The player's state goes to the window as a message on Windows; with nothing playing there is
 * no end of file to report. */
EXPORT void GetWMPState(int hWnd) { (void)hWnd; }

//----------------------------------------------------------------------------------------------
// Browser, Excel export

static void *reap(void *pid)
{
	int st;
	waitpid((pid_t)(intptr_t)pid, &st, 0);
	return NULL;
}

static void open_with_desktop(const char *what)
{
	const char *path = getenv("PATH");
	char exe[4096] = "";
	for (const char *p = path ? path : ""; *p;) {
		const char *e = strchr(p, ':');
		int len = e ? (int)(e - p) : (int)strlen(p);
		snprintf(exe, sizeof(exe), "%.*s/xdg-open", len, p);
		if (access(exe, X_OK) == 0)
			break;
		exe[0] = 0;
		p += len + (e ? 1 : 0);
	}
	pid_t pid;
	char *argv[] = { exe, (char *)what, NULL };
	if (exe[0] && posix_spawn(&pid, exe, NULL, NULL, argv, environ) == 0) {
		pthread_t th;
		if (pthread_create(&th, NULL, reap, (void *)(intptr_t)pid) == 0)
			pthread_detach(th);
	} else
		fprintf(stderr, "htdraws stand-in: no desktop opener for %s\n", what);
}

EXPORT void Internet(const char *str)
{
	if (str && *str)
		open_with_desktop(str);
}

static struct { char client[10][256]; int sessions; char (*rows)[512]; } X;

EXPORT void SetExportClient(int Par, const char *Str)
{
	LOCK;
	if (Par >= 0 && Par < 10)
		snprintf(X.client[Par], sizeof(X.client[Par]), "%s", Str ? Str : "");
	UNLOCK;
}

EXPORT void ExcellExportMain(int Sessions)
{
	LOCK;
	free(X.rows);
	X.sessions = Sessions > 0 ? Sessions : 0;
	X.rows = calloc(X.sessions + 1, sizeof(*X.rows));
	UNLOCK;
}

/* A row of the export: the values given, with the record's results (the program has just
 * switched the record to that session). */
EXPORT void ExcellExportSession(int jj, const char *Date, const char *Time, const char *Duration)
{
	float hr = MeanHRT(), sc = Score(), cap = Capability(), sus = Sustainability();
	float lo, me, hi, su;
	GetTimes(&lo, &me, &hi, &su);
	LOCK;
	if (X.rows && jj >= 0 && jj < X.sessions)
		snprintf(X.rows[jj], sizeof(X.rows[jj]), "%d;%s;%s;%s;%.0f;%.0f;%.0f;%.0f;%.0f;%.0f;%.0f;%.0f",
			jj + 1, Date ? Date : "", Time ? Time : "", Duration ? Duration : "", hr, sc, cap, sus, lo, me, hi, su);
	UNLOCK;
}

/* Writes the export to ExcelExport.csv in the working directory and opens it, as the
 * spreadsheet program would be. */
EXPORT void StartExcellExport(void)
{
	char path[4096];
	if (!getcwd(path, sizeof(path) - 20))
		strcpy(path, ".");
	strcat(path, "/ExcelExport.csv");
	LOCK;
	FILE *f = fopen(path, "w");
	if (f) {
		static const char *fields[10] = { "First name", "Last name", "Birthday", "Gender", "Alias",
			"Date of birth", "Address", "Phone", "", "E-mail" };
		for (int i = 0; i < 10; i++)
			if (fields[i][0])
				fprintf(f, "%s;%s\n", fields[i], X.client[i]);
		fprintf(f, "\nSession;Date;Time;Duration (s);Mean HR;Score;Capability;Sustainability;Low %%;Medium %%;High %%;Superb %%\n");
		for (int i = 0; X.rows && i < X.sessions; i++)
			if (X.rows[i][0])
				fprintf(f, "%s\n", X.rows[i]);
		fclose(f);
	}
	UNLOCK;
	if (f)
		open_with_desktop(path);
}
